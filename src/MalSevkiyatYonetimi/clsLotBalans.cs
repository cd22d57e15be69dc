/*
 * Builds the lot balance list for one header ID in two stages. VeriGetir first reads the
 * serial/lot rows whose BASLIK_ID matches, joined to their line, item, category and unit tables in
 * the current company's LANRERO_ tables. It then runs a second query for each row, summing
 * quantity and length for that item, warehouse and lot in the company's LotListesi view. Only lots
 * with stock left, in the measure the selected company uses, are returned.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using MyLibrary;
using VALSAVIO.Genel;

namespace VALSAVIO.MalSevkiyatYonetimi
{
    /// <summary>
    /// VeriGetir puts the summed length and main quantity into Boy and Kilo; it leaves Onayla,
    /// KalanBoy and KalanKilo at their defaults.
    /// </summary>
    public class clsLotBalans
    {
        public int ID { get; set; }
        public int BirimID { get; set; }
        public double Carpan1 { get; set; }
        public double Carpan2 { get; set; }
        public string TormevioKodu { get; set; }
        public string FaturaKodu { get; set; }
        public string Tedarikci { get; set; }
        public string Mensei { get; set; }
        public string Sekil { get; set; }
        public string Yuzey { get; set; }
        public string Kalite { get; set; }
        public double EnEt { get; set; }
        public double CapKalinlik { get; set; }
        public string LotNo { get; set; }
        public double Boy { get; set; }
        public double Kilo { get; set; }
        public bool Onayla { get; set; }
        public double KalanBoy { get; set; }
        public double KalanKilo { get; set; }

    }

    public class clsDepoLotBalans
    {
        /// <summary>
        /// Lazy defers creation to the first read of instance, and its default thread-safety mode
        /// makes concurrent first reads share one object.
        /// </summary>
        static Lazy<clsDepoLotBalans> lazy = new Lazy<clsDepoLotBalans>
        (
            () => new clsDepoLotBalans()
        );
        public static clsDepoLotBalans instance
        {
            get
            {
                return lazy.Value;
            }
        }

        public clsDepoLotBalans()
        {

        }

        /// <summary>
        /// Runs one header query plus one balance query per returned row, so a header with N lot
        /// rows costs N+1 round trips, each with a 60-second timeout.
        /// </summary>
        public List<clsLotBalans> VeriGetir(int irsaliyeID)
        {
            List<clsLotBalans> sonLot = new List<clsLotBalans>();
            // The code below reads columns by position, from row[0] (item ID) through row[14]
            // (warehouse ID), so reordering this SELECT breaks the mapping. Left outer joins keep
            // lot rows whose line, item or category is missing.
            string sql = string.Format(
                "SELECT " +
                    "DISTINCT MZ.ID, " +
                    "FS.BIRIM_ID, " +
                    "MZ.KODU, " +
                    "MZ.LOGO_KODU, " +
                    "TDK.ACIKLAMA, " +
                    "MNS.ACIKLAMA, " +
                    "SKL.ACIKLAMA, " +
                    "MZ.YUZEY, " +
                    "MZ.KALITE, " +
                    "MZ.EN_ET, " +
                    "MZ.CAP_KALINLIK, " +
                    "ST.LOT_NO, " +
                    "MB.CARPAN2, " +
                    "MB.CARPAN1, " +
                    "FS.AMBAR_ID " +
                "FROM " +
                    "LANRERO_{0}_SERILOT AS ST LEFT OUTER JOIN " +
                    "LANRERO_{0}_FSATIR AS FS ON FS.ID = ST.SATIR_ID LEFT OUTER JOIN " +
                    "LANRERO_{0}_MALZEME AS MZ ON FS.ITEM_ID = MZ.ID LEFT OUTER JOIN " +
                    "LANRERO_{0}_KATEGORI AS MNS ON MZ.MENSEI_ID = MNS.ID LEFT OUTER JOIN " +
                    "LANRERO_{0}_KATEGORI AS SKL ON MZ.SEKIL_ID = SKL.ID  LEFT OUTER JOIN " +
                    "LANRERO_{0}_KATEGORI AS TDK ON MZ.TEDARIKCI_ID = TDK.ID LEFT OUTER JOIN " +
                    "LANRERO_{0}_MALZEME_BIRIMI AS MB ON FS.BIRIM_ID = MB.ID " +
                "WHERE " +
                    "BASLIK_ID = {1} " +
                "ORDER BY MZ.ID"
                , clsGenel.User.firmaBilgileri.FirmaKodu, irsaliyeID);

            // Error output from the call goes into the shared MyConnect.Instance.exp field.
            foreach (DataRow row in MyConnect.Instance.ExecuteReader(clsGenel.MyConnect, sql, CommandType.Text, 60, out MyConnect.Instance.exp, new MyConnect.KomutArgumanlari[0]).Rows)
            {
                // These start at zero for each row, so a lot whose balance query yields no row
                // never inherits the previous lot's sums.
                double kalanKilo = 0;
                double kalanBoy = 0;

                // One extra balance query per lot row, summed over item, warehouse and lot.
                // Okmeydani reads length from BOY, the other company from BOY_PELDANEX; rows with
                // TUR 12 are left out of the sum.
                sql = string.Format(
                    "SELECT " +
                        "SUM([ANA MİKTAR]), " +
                        "SUM({0}) " +
                    "FROM " +
                        "DBO.LotListesi{1} " +
                    "WHERE " +
                        "ITEM_ID = {2} AND " +
                        "AMBAR_ID = {3} AND " +
                        "LOT_NO = @LOT_NO AND " +
                        "TUR<>12",
                    clsGenel.SecilenFirma == clsGenel.FirmaSecimi.Okmeydani ? "BOY" : "BOY_PELDANEX",
                        clsGenel.User.firmaBilgileri.FirmaKodu,
                        MyExtension._ToIntegerR(row[0]),
                        MyExtension._ToIntegerR(row[14]));

                // The lot number is passed as a parameter rather than formatted into the SQL. An
                // aggregate without GROUP BY yields at most one row, so at most one assignment is
                // expected.
                foreach (DataRow bakiye in MyConnect.Instance.ExecuteReader(clsGenel.MyConnect, sql, CommandType.Text, 60, out MyConnect.Instance.exp, new MyConnect.KomutArgumanlari[]
                {
                    new MyConnect.KomutArgumanlari
                    {
                        Parametre = MyExtension._ToString(row[11]),
                        ParametreAdi = "@LOT_NO"
                    }
                }).Rows)
                {
                    kalanKilo = MyExtension._ToDoubleR(bakiye[0]);
                    kalanBoy = MyExtension._ToDoubleR(bakiye[1]);
                }

                // Carpan2 comes from index 12 and Carpan1 from 13, following the SELECT order. Boy
                // and Kilo take the balance sums, not values from the line.
                sonLot.Add(new clsLotBalans
                {
                    ID = MyExtension._ToIntegerR(row[0]),
                    BirimID = MyExtension._ToIntegerR(row[1]),
                    TormevioKodu = MyExtension._ToString(row[2]),
                    FaturaKodu = MyExtension._ToString(row[3]),
                    Tedarikci = MyExtension._ToString(row[4]),
                    Mensei = MyExtension._ToString(row[5]),
                    Sekil = MyExtension._ToString(row[6]),
                    Yuzey = MyExtension._ToString(row[7]),
                    Kalite = MyExtension._ToString(row[8]),
                    EnEt = MyExtension._ToDoubleR(row[9]),
                    CapKalinlik = MyExtension._ToDoubleR(row[10]),
                    LotNo = MyExtension._ToString(row[11]),
                    Carpan2 = MyExtension._ToDoubleR(row[12]),
                    Carpan1 = MyExtension._ToDoubleR(row[13]),
                    Kilo = kalanKilo,
                    Boy = kalanBoy
                });
            }
            // Okmeydani keeps lots with positive length and the other company keeps lots with
            // positive weight. For example, a lot summing to Boy 0 and Kilo 50 is dropped for
            // Okmeydani and kept otherwise. Zero or negative balances are removed.
            return sonLot.Where(x => (clsGenel.SecilenFirma == clsGenel.FirmaSecimi.Okmeydani ? x.Boy > 0 : x.Kilo > 0)).ToList();
        }
    }
}
