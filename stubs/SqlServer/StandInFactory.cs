// Stand-in for Microsoft SQL Server (over MariaDB): the provider factory that App.config registers in
// system.data/DbProviderFactories.
using System.Data.Common;
using MySqlConnector;

namespace SqlServerStandIn
{
    public sealed class StandInFactory : DbProviderFactory
    {
        public static readonly StandInFactory Instance = new StandInFactory();

        private StandInFactory() { }

        public override DbConnection CreateConnection() { return new StandInConnection(); }
        public override DbCommand CreateCommand() { return new StandInCommand(); }
        public override DbParameter CreateParameter() { return new MySqlParameter(); }
        public override DbDataAdapter CreateDataAdapter() { return new StandInDataAdapter(); }
    }

    /// <summary>Fills through the stand-in command, so its SELECT is rewritten too.</summary>
    public sealed class StandInDataAdapter : DbDataAdapter
    {
    }
}
