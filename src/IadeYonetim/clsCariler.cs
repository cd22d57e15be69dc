/*
 * Loads one customer account row into a clsCari. clsCariler offers a lazily created shared
 * instance. Its CariGetir builds the table name from the current user's firm code, runs the query
 * through MyConnect.Instance, and maps the 23 returned columns by position onto clsCari's
 * properties. Errors from the call go to the shared MyConnect.Instance.exp field.
 */
using System;
using System.Data;
using MyLibrary;
using VALSAVIO.Genel;

namespace VALSAVIO.IadeYonetim
{
    public class clsCariler
    {
        /// <summary>
        /// Created on first use of Instance; the public constructor still allows other instances to
        /// be made.
        /// </summary>
        private static Lazy<clsCariler> lazy = new Lazy<clsCariler>(() => { return new clsCariler(); });
        public static clsCariler Instance { get { return lazy.Value; } }
        public clsCariler() { }

        internal clsCari CariGetir(int ID)
        {
            // Stays null when no row matches, so callers must check the result; unlike AmbarGetir,
            // no empty object is returned.
            clsCari Sonuc = null;
            // The table is chosen per firm and the ID is written straight into the command text,
            // so an empty argument array is passed. For firm code "001" and ID 5 the query ends
            // "FROM LANRERO_001_CARILER WHERE ID = 5". The SELECT list order must match the
            // item[n] indexes below.
            foreach (DataRow item in MyConnect.Instance.ExecuteReader(clsGenel.MyConnect, "SELECT DURUMU, KATEGORI_ID, KODU, ACIKLAMASI, VERGINO, VERGIDAIRESI, OZELKODU1, OZELKODU2, OZELKODU3, OZELKODU4," +
                                                                                              "                                                                  BOLGE_ID, IL_ID, ILCE_ID, EPOSTA, TELEFON1, TELEFON2, ADRES, YETKILI, KARALISTE, DOVIZ_CINSI, ULKE_ID," +
                                                                                              "                                                                  ZIYARET_GUNU, SEHIR_ADI" +
                                                                                              " FROM LANRERO_" + clsGenel.User.firmaBilgileri.FirmaKodu + "_CARILER WHERE ID = " + ID + ""
                                                                     , CommandType.Text, 60, out MyConnect.Instance.exp, new MyConnect.KomutArgumanlari[0]).Rows)
            {
                // Each row builds a new object, so if several rows came back the last one would be
                // returned.
                Sonuc = new clsCari()
                {
                    ID = ID,
                    DURUMU = item[0]._ToBooleanR(),
                    KategoriID = item[1]._ToIntegerR(),
                    KODU = item[2]._ToString(),
                    ACIKLAMASI = item[3]._ToString(),
                    VERGI_NO = item[4]._ToString(),
                    VERGI_DAIRESI = item[5]._ToString(),
                    OZEL1 = item[6]._ToString(),
                    OZEL2 = item[7]._ToString(),
                    OZEL3 = item[8]._ToString(),
                    OZEL4 = item[9]._ToString(),
                    BOLGE_ID = item[10]._ToIntegerR(),
                    IL_ID = item[11]._ToIntegerR(),
                    ILCE_ID = item[12]._ToIntegerR(),
                    EPOSTA = item[13]._ToString(),
                    TELEFON1 = item[14]._ToString(),
                    TELEFON2 = item[15]._ToString(),
                    ADRES = item[16]._ToString(),
                    YETKILI = item[17]._ToString(),
                    KARALISTE = item[18]._ToBooleanR(),
                    DovizCinsi = item[19]._ToString(),
                    ULKE_ID = item[20]._ToIntegerR(),
                    ZiyaretGunu = item[21]._ToString(),
                    SEHIR_ADI = item[22]._ToString()
                };
            }
            return Sonuc;
        }
    }

    /// <summary>
    /// Plain holder for one customer account. SEHIR_ADI has an internal setter, so code outside
    /// this assembly can read it but not set it.
    /// </summary>
    public class clsCari
    {
        public int ID { get; set; }
        public int ULKE_ID { get; set; }
        public int BOLGE_ID { get; set; }
        public int IL_ID { get; set; }
        public int ILCE_ID { get; set; }
        public int KategoriID { get; set; }
        public bool DURUMU { get; set; }
        public string KODU { get; set; }
        public string ACIKLAMASI { get; set; }
        public string VERGI_NO { get; set; }
        public string VERGI_DAIRESI { get; set; }
        public string OZEL1 { get; set; }
        public string OZEL2 { get; set; }
        public string OZEL3 { get; set; }
        public string OZEL4 { get; set; }
        public string EPOSTA { get; set; }
        public string TELEFON1 { get; set; }
        public string TELEFON2 { get; set; }
        public string ADRES { get; set; }
        public string YETKILI { get; set; }
        public bool KARALISTE { get; set; }
        public string DovizCinsi { get; set; }
        public string ZiyaretGunu { get; set; }
        public string SEHIR_ADI { get; internal set; }
    }
}
