using System;
using System.Configuration;
using System.Data;
using System.Data.Common;

namespace MyLibrary
{
    /// <summary>
    /// Database access through System.Data.Common. The provider is the providerName of the
    /// App.config connection string equal to the one passed in, else System.Data.SqlClient.
    /// Failures never throw: they are returned in exp (null on success).
    /// </summary>
    public class MyConnect
    {
        private static readonly Lazy<MyConnect> lazy = new Lazy<MyConnect>(() => new MyConnect());
        public static MyConnect Instance { get { return lazy.Value; } }

        private MyConnect() { }

        private const int VarsayilanZamanAsimi = 60;

        /// <summary>Last error of a call that was given this field (or of an overload without exp); null after success.</summary>
        public Exception exp;

        public class KomutArgumanlari
        {
            public object Parametre { get; set; }
            public string ParametreAdi { get; set; }
        }

        public class TransacsionArgumanlari
        {
            public CommandType KomtTipi { get; set; }
            public string Komut { get; set; }
            public KomutArgumanlari[] KomutArgumanDizisi { get; set; }
        }

        #region Bağlantı
        private static DbProviderFactory Fabrika(string cnn)
        {
            string saglayici = "System.Data.SqlClient";
            foreach (ConnectionStringSettings ayar in ConfigurationManager.ConnectionStrings)
            {
                if (ayar.ConnectionString == cnn && !string.IsNullOrEmpty(ayar.ProviderName))
                {
                    saglayici = ayar.ProviderName;
                    break;
                }
            }
            // .NET Framework (and Mono) always register their own System.Data.SqlClient and drop an
            // App.config entry with that name, so the entry is looked up in the section first.
            DataSet bolum = ConfigurationManager.GetSection("system.data") as DataSet;
            if (bolum != null && bolum.Tables.Contains("DbProviderFactories"))
            {
                foreach (DataRow satir in bolum.Tables["DbProviderFactories"].Rows)
                {
                    if (string.Equals(satir["InvariantName"] as string, saglayici, StringComparison.OrdinalIgnoreCase))
                        return DbProviderFactories.GetFactory(satir);
                }
            }
            return DbProviderFactories.GetFactory(saglayici);
        }

        private static DbConnection Baglan(string cnn, out DbProviderFactory fabrika)
        {
            fabrika = Fabrika(cnn);
            DbConnection cn = fabrika.CreateConnection();
            cn.ConnectionString = cnn;
            try
            {
                cn.Open();
            }
            catch
            {
                cn.Dispose();
                throw;
            }
            return cn;
        }

        private static DbCommand KomutOlustur(DbConnection cn, DbProviderFactory fabrika, string sql, CommandType komutTipi, int zamanAsimi, KomutArgumanlari[] komutArgumanlari)
        {
            DbCommand cmd = cn.CreateCommand();
            cmd.CommandText = sql;
            cmd.CommandType = komutTipi;
            cmd.CommandTimeout = zamanAsimi;
            if (komutArgumanlari != null)
            {
                foreach (KomutArgumanlari arg in komutArgumanlari)
                {
                    DbParameter p = fabrika.CreateParameter();
                    p.ParameterName = arg.ParametreAdi;
                    p.Value = arg.Parametre ?? DBNull.Value;
                    cmd.Parameters.Add(p);
                }
            }
            return cmd;
        }

        public bool ConnectionControl(string cnn, out Exception exp)
        {
            exp = null;
            if (string.IsNullOrWhiteSpace(cnn))
            {
                exp = new ArgumentException("Bağlantı cümlesi boş.");
                return false;
            }
            try
            {
                DbProviderFactory fabrika;
                using (Baglan(cnn, out fabrika)) { }
                return true;
            }
            catch (Exception ex)
            {
                exp = ex;
                return false;
            }
        }
        #endregion

        #region ExecuteReader
        public DataTable ExecuteReader(string cnn, string sql, params KomutArgumanlari[] komutArgumanlari)
        {
            return ExecuteReader(cnn, sql, CommandType.Text, VarsayilanZamanAsimi, out exp, komutArgumanlari);
        }

        public DataTable ExecuteReader(string cnn, string sql, CommandType komutTipi, params KomutArgumanlari[] komutArgumanlari)
        {
            return ExecuteReader(cnn, sql, komutTipi, VarsayilanZamanAsimi, out exp, komutArgumanlari);
        }

        /// <summary>First result set that has columns, as a table; an empty table on failure.</summary>
        public DataTable ExecuteReader(string cnn, string sql, CommandType komutTipi, int zamanAsimi, out Exception exp, params KomutArgumanlari[] komutArgumanlari)
        {
            exp = null;
            DataTable dt = new DataTable();
            try
            {
                DbProviderFactory fabrika;
                using (DbConnection cn = Baglan(cnn, out fabrika))
                using (DbCommand cmd = KomutOlustur(cn, fabrika, sql, komutTipi, zamanAsimi, komutArgumanlari))
                using (DbDataReader dr = cmd.ExecuteReader())
                {
                    while (dr.FieldCount == 0 && dr.NextResult()) { }
                    // Column names made unique as DataAdapter does: unnamed -> Column1, repeated X -> X1.
                    for (int i = 0; i < dr.FieldCount; i++)
                    {
                        string ad = dr.GetName(i);
                        string temel = string.IsNullOrEmpty(ad) ? "Column" : ad;
                        int n = 1;
                        if (string.IsNullOrEmpty(ad))
                            ad = temel + n++;
                        while (dt.Columns.Contains(ad))
                            ad = temel + n++;
                        dt.Columns.Add(ad, dr.GetFieldType(i) ?? typeof(object));
                    }
                    object[] degerler = new object[dr.FieldCount];
                    dt.BeginLoadData();
                    while (dr.FieldCount > 0 && dr.Read())
                    {
                        dr.GetValues(degerler);
                        dt.LoadDataRow(degerler, true);
                    }
                    dt.EndLoadData();
                }
            }
            catch (Exception ex)
            {
                exp = ex;
                dt = new DataTable();
            }
            return dt;
        }
        #endregion

        #region ExecuteNonQuery
        public int ExecuteNonQuery(string cnn, string sql, params KomutArgumanlari[] komutArgumanlari)
        {
            return ExecuteNonQuery(cnn, sql, CommandType.Text, VarsayilanZamanAsimi, out exp, komutArgumanlari);
        }

        /// <summary>Affected row count; -1 on failure.</summary>
        public int ExecuteNonQuery(string cnn, string sql, CommandType komutTipi, int zamanAsimi, out Exception exp, params KomutArgumanlari[] komutArgumanlari)
        {
            exp = null;
            try
            {
                DbProviderFactory fabrika;
                using (DbConnection cn = Baglan(cnn, out fabrika))
                using (DbCommand cmd = KomutOlustur(cn, fabrika, sql, komutTipi, zamanAsimi, komutArgumanlari))
                    return cmd.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                exp = ex;
                return -1;
            }
        }

        /// <summary>Runs all commands in one transaction; true when committed (or nothing to run).</summary>
        public bool ExecuteNonQuery_WithTransaction(string cnn, ref Exception exp, params TransacsionArgumanlari[] komutlar)
        {
            exp = null;
            if (komutlar == null || komutlar.Length == 0)
                return true;
            try
            {
                DbProviderFactory fabrika;
                using (DbConnection cn = Baglan(cnn, out fabrika))
                using (DbTransaction tr = cn.BeginTransaction())
                {
                    try
                    {
                        foreach (TransacsionArgumanlari k in komutlar)
                        {
                            using (DbCommand cmd = KomutOlustur(cn, fabrika, k.Komut, k.KomtTipi, VarsayilanZamanAsimi, k.KomutArgumanDizisi))
                            {
                                cmd.Transaction = tr;
                                cmd.ExecuteNonQuery();
                            }
                        }
                        tr.Commit();
                    }
                    catch
                    {
                        try { tr.Rollback(); } catch { }
                        throw;
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                exp = ex;
                return false;
            }
        }
        #endregion

        #region ExecuteScalar
        public object ExecuteScalar(string cnn, string sql, params KomutArgumanlari[] komutArgumanlari)
        {
            return ExecuteScalar(cnn, sql, CommandType.Text, VarsayilanZamanAsimi, out exp, komutArgumanlari);
        }

        /// <summary>First column of the first row; null on failure.</summary>
        public object ExecuteScalar(string cnn, string sql, CommandType komutTipi, int zamanAsimi, out Exception exp, params KomutArgumanlari[] komutArgumanlari)
        {
            exp = null;
            try
            {
                DbProviderFactory fabrika;
                using (DbConnection cn = Baglan(cnn, out fabrika))
                using (DbCommand cmd = KomutOlustur(cn, fabrika, sql, komutTipi, zamanAsimi, komutArgumanlari))
                    return cmd.ExecuteScalar();
            }
            catch (Exception ex)
            {
                exp = ex;
                return null;
            }
        }

        // The typed scalars give 0 for NULL, no row or failure.
        public int ExecuteScalar_Int(string cnn, string sql, params KomutArgumanlari[] komutArgumanlari)
        {
            return ExecuteScalar(cnn, sql, CommandType.Text, VarsayilanZamanAsimi, out exp, komutArgumanlari)._ToIntegerR();
        }

        public int ExecuteScalar_Int(string cnn, string sql, CommandType komutTipi, params KomutArgumanlari[] komutArgumanlari)
        {
            return ExecuteScalar(cnn, sql, komutTipi, VarsayilanZamanAsimi, out exp, komutArgumanlari)._ToIntegerR();
        }

        public int ExecuteScalar_Int(string cnn, string sql, CommandType komutTipi, int zamanAsimi, out Exception exp, params KomutArgumanlari[] komutArgumanlari)
        {
            return ExecuteScalar(cnn, sql, komutTipi, zamanAsimi, out exp, komutArgumanlari)._ToIntegerR();
        }

        public decimal ExecuteScalar_Decimal(string cnn, string sql, params KomutArgumanlari[] komutArgumanlari)
        {
            return ExecuteScalar(cnn, sql, CommandType.Text, VarsayilanZamanAsimi, out exp, komutArgumanlari)._ToDecimalR();
        }

        public decimal ExecuteScalar_Decimal(string cnn, string sql, CommandType komutTipi, int zamanAsimi, ref Exception exp, params KomutArgumanlari[] komutArgumanlari)
        {
            return ExecuteScalar(cnn, sql, komutTipi, zamanAsimi, out exp, komutArgumanlari)._ToDecimalR();
        }

        public double ExecuteScalar_Double(string cnn, string sql, CommandType komutTipi, int zamanAsimi, ref Exception exp, params KomutArgumanlari[] komutArgumanlari)
        {
            return ExecuteScalar(cnn, sql, komutTipi, zamanAsimi, out exp, komutArgumanlari)._ToDoubleR();
        }
        #endregion
    }
}
