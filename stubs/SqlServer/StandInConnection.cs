// Stand-in for Microsoft SQL Server (over MariaDB): a connection that takes a SQL Server connection
// string, opens MariaDB through MySqlConnector and sets the session up like SQL Server.
using System;
using System.Data;
using System.Data.Common;
using MySqlConnector;

namespace SqlServerStandIn
{
    public sealed class StandInConnection : DbConnection
    {
        internal readonly MySqlConnection Inner = new MySqlConnection();
        private string baglantiCumlesi = "";

        public override string ConnectionString
        {
            get { return baglantiCumlesi; }
            set
            {
                baglantiCumlesi = value ?? "";
                Inner.ConnectionString = Translate(baglantiCumlesi);
            }
        }

        /// <summary>SQL Server keys to MySqlConnector keys; keys MariaDB has no use for are dropped.</summary>
        private static string Translate(string sqlServer)
        {
            var kaynak = new DbConnectionStringBuilder { ConnectionString = sqlServer };
            var hedef = new MySqlConnectionStringBuilder
            {
                CharacterSet = "utf8mb4",
                SslMode = MySqlSslMode.None,
                ConvertZeroDateTime = true,
                NoBackslashEscapes = true, // '\' is an ordinary character in T-SQL; Open sets the matching sql_mode
            };
            // Keys not matched below are dropped. Encrypt or MultipleActiveResultSets, which
            // SqlConnection acts on, change nothing here, and Integrated Security gives no Windows
            // sign-in as it does for SqlConnection.
            foreach (string anahtar in kaynak.Keys)
            {
                string deger = Convert.ToString(kaynak[anahtar]);
                switch (anahtar.ToLowerInvariant())
                {
                    case "data source": case "server": case "address": case "addr": case "network address":
                        // SqlConnection also reads a tcp: prefix or an instance name (host\name)
                        // in the server. Here such text stays part of Server, and a port that is
                        // not a number makes uint.Parse throw.
                        string[] parca = deger.Split(',');
                        hedef.Server = parca[0].Trim();
                        if (parca.Length > 1) hedef.Port = uint.Parse(parca[1].Trim());
                        break;
                    case "initial catalog": case "database":
                        hedef.Database = deger;
                        break;
                    case "user id": case "uid": case "user":
                        hedef.UserID = deger;
                        break;
                    case "password": case "pwd":
                        hedef.Password = deger;
                        break;
                    case "connect timeout": case "connection timeout": case "timeout":
                        hedef.ConnectionTimeout = uint.Parse(deger);
                        break;
                }
            }
            return hedef.ConnectionString;
        }

        public override void Open()
        {
            Inner.Open();
            using (var cmd = new MySqlCommand(
                // IGNORE_SPACE lets "SUM (x)" parse; NO_BACKSLASH_ESCAPES reads '\' in literals and STRICT_TRANS_TABLES refuses
                // over-long values, as SQL Server does.
                "SET NAMES utf8mb4 COLLATE utf8mb4_turkish_ci; SET SESSION sql_mode = 'IGNORE_SPACE,NO_BACKSLASH_ESCAPES,NO_ENGINE_SUBSTITUTION,STRICT_TRANS_TABLES'", Inner))
                cmd.ExecuteNonQuery();
        }

        public override void Close() { Inner.Close(); }
        public override string Database { get { return Inner.Database; } }
        public override string DataSource { get { return Inner.DataSource; } }
        public override string ServerVersion { get { return Inner.ServerVersion; } }
        public override ConnectionState State { get { return Inner.State; } }
        public override void ChangeDatabase(string databaseName) { Inner.ChangeDatabase(databaseName); }
        protected override DbProviderFactory DbProviderFactory { get { return StandInFactory.Instance; } }

        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel)
        {
            return new StandInTransaction(this, Inner.BeginTransaction(isolationLevel));
        }

        protected override DbCommand CreateDbCommand() { return new StandInCommand { Connection = this }; }

        protected override void Dispose(bool disposing)
        {
            if (disposing) Inner.Dispose();
            base.Dispose(disposing);
        }
    }

    public sealed class StandInTransaction : DbTransaction
    {
        private readonly StandInConnection baglanti;
        internal readonly MySqlTransaction Inner;

        internal StandInTransaction(StandInConnection baglanti, MySqlTransaction inner)
        {
            this.baglanti = baglanti;
            Inner = inner;
        }

        protected override DbConnection DbConnection { get { return baglanti; } }
        public override IsolationLevel IsolationLevel { get { return Inner.IsolationLevel; } }
        public override void Commit() { Inner.Commit(); }
        public override void Rollback() { Inner.Rollback(); }

        protected override void Dispose(bool disposing)
        {
            if (disposing) Inner.Dispose();
            base.Dispose(disposing);
        }
    }
}
