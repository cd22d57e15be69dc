using System;
using System.Data;

namespace VALSAVIO.MalSevkiyatYonetimi
{
    /// <summary>
    /// Typed DataSet of the dispatch-note and order-slip reports: dtSiparis holds the slip header
    /// (one row), dtSatir one row per printed line.
    /// </summary>
    public class dtsSiparisBasimi : DataSet
    {
        public dtsSiparisBasimi()
        {
            DataSetName = "dtsSiparisBasimi";
            dtSiparis = new dtSiparisDataTable();
            dtSatir = new dtSatirDataTable();
            Tables.Add(dtSiparis);
            Tables.Add(dtSatir);
        }

        public dtSiparisDataTable dtSiparis { get; }
        public dtSatirDataTable dtSatir { get; }

        public class dtSiparisDataTable : DataTable
        {
            public dtSiparisDataTable()
            {
                TableName = "dtSiparis";
                Columns.Add("FisNo", typeof(string));
                Columns.Add("Tarih", typeof(DateTime));
                Columns.Add("Musteri", typeof(string));
                Columns.Add("Adres", typeof(string));
                Columns.Add("Telefon", typeof(string));
                Columns.Add("SatisSorumlusu", typeof(string));
                Columns.Add("GonderiTarihi", typeof(DateTime));
                Columns.Add("GonderiSaati", typeof(string));
                Columns.Add("PersonelMesaji", typeof(string));
            }

            public dtSiparisRow this[int index] { get { return (dtSiparisRow)Rows[index]; } }

            public dtSiparisRow AdddtSiparisRow(string FisNo, DateTime Tarih, string Musteri, string Adres, string Telefon,
                string SatisSorumlusu, DateTime GonderiTarihi, string GonderiSaati, string PersonelMesaji)
            {
                var row = (dtSiparisRow)NewRow();
                row.ItemArray = new object[] { FisNo, Tarih, Musteri, Adres, Telefon, SatisSorumlusu, GonderiTarihi, GonderiSaati, PersonelMesaji };
                Rows.Add(row);
                return row;
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new dtSiparisRow(builder); }
            protected override Type GetRowType() { return typeof(dtSiparisRow); }
        }

        public class dtSiparisRow : DataRow
        {
            internal dtSiparisRow(DataRowBuilder builder) : base(builder) { }

            public string SatisSorumlusu
            {
                get { return this["SatisSorumlusu"] as string; }
                set { this["SatisSorumlusu"] = value; }
            }
        }

        public class dtSatirDataTable : DataTable
        {
            public dtSatirDataTable()
            {
                TableName = "dtSatir";
                Columns.Add("Satir", typeof(int));
                Columns.Add("StokKodu", typeof(string));
                Columns.Add("Kalite", typeof(string));
                Columns.Add("Yuzey", typeof(string));
                Columns.Add("Kaynak", typeof(string));
                Columns.Add("CapKalinlik", typeof(double));
                Columns.Add("EnEt", typeof(double));
                Columns.Add("Boy", typeof(double));
                Columns.Add("Miktar", typeof(double));
                Columns.Add("Tedarikci", typeof(string));
                Columns.Add("LotNo", typeof(string));
                Columns.Add("Kalan", typeof(double));
                Columns.Add("Adet", typeof(double));
                Columns.Add("NotAciklama", typeof(decimal));
            }

            public DataRow AdddtSatirRow(int Satir, string StokKodu, string Kalite, string Yuzey, string Kaynak, double CapKalinlik,
                double EnEt, double Boy, double Miktar, string Tedarikci, string LotNo, double Kalan, double Adet, decimal NotAciklama)
            {
                return Rows.Add(Satir, StokKodu, Kalite, Yuzey, Kaynak, CapKalinlik, EnEt, Boy, Miktar, Tedarikci, LotNo, Kalan, Adet, NotAciklama);
            }
        }
    }
}
