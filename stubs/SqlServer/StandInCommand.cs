// Stand-in for Microsoft SQL Server (over MariaDB): a command whose T-SQL text is rewritten for
// MariaDB just before it runs; parameters (@name) and stored procedure calls pass through.
using System.Data;
using System.Data.Common;
using MySqlConnector;

namespace SqlServerStandIn
{
    public sealed class StandInCommand : DbCommand
    {
        private readonly MySqlCommand inner = new MySqlCommand();
        private StandInConnection baglanti;
        private StandInTransaction islem;

        public override string CommandText { get; set; }
        public override int CommandTimeout { get { return inner.CommandTimeout; } set { inner.CommandTimeout = value; } }
        public override CommandType CommandType { get { return inner.CommandType; } set { inner.CommandType = value; } }
        public override UpdateRowSource UpdatedRowSource { get { return inner.UpdatedRowSource; } set { inner.UpdatedRowSource = value; } }
        public override bool DesignTimeVisible { get; set; }
        protected override DbParameterCollection DbParameterCollection { get { return inner.Parameters; } }

        protected override DbConnection DbConnection
        {
            get { return baglanti; }
            set
            {
                baglanti = (StandInConnection)value;
                inner.Connection = baglanti == null ? null : baglanti.Inner;
            }
        }

        protected override DbTransaction DbTransaction
        {
            get { return islem; }
            set
            {
                islem = (StandInTransaction)value;
                inner.Transaction = islem == null ? null : islem.Inner;
            }
        }

        private MySqlCommand Hazirla()
        {
            inner.CommandText = CommandType == CommandType.Text ? TSqlRewriter.Rewrite(CommandText ?? "") : CommandText;
            return inner;
        }

        public override int ExecuteNonQuery() { return Hazirla().ExecuteNonQuery(); }

        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior) { return Hazirla().ExecuteReader(behavior); }

        /// <summary>As SQL Server: the first column of the first row of the first result set that has
        /// columns, so "INSERT ...; SELECT SCOPE_IDENTITY()" gives the new id.</summary>
        public override object ExecuteScalar()
        {
            using (var dr = Hazirla().ExecuteReader())
            {
                while (dr.FieldCount == 0 && dr.NextResult()) { }
                return dr.FieldCount > 0 && dr.Read() ? dr.GetValue(0) : null;
            }
        }

        public override void Cancel() { inner.Cancel(); }
        public override void Prepare() { Hazirla().Prepare(); }
        protected override DbParameter CreateDbParameter() { return inner.CreateParameter(); }

        protected override void Dispose(bool disposing)
        {
            if (disposing) inner.Dispose();
            base.Dispose(disposing);
        }
    }
}
