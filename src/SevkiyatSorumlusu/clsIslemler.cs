/*
 * Reads and updates order-line tracking data in tables whose names include the current user's
 * company code, clsGenel.User.firmaBilgileri.FirmaKodu. Three query methods return order lines by
 * stage: lines whose KIOKS_TAKIP is 0, lines whose KIOKS_TAKIP is 1 (with kilo totals summed from
 * KIOKS_HAFIZA), and individual KIOKS_HAFIZA records already marked HaziraAl = 1. The write
 * methods move data between these stages. SatirHarektlendir rewrites KIOKS_TAKIP, HaziraAl flips
 * KIOKS_HAFIZA records from 0, and SatirKioksKaydi inserts a kiosk/line pair. Every call goes
 * through MyConnect.Instance with a 60 second timeout and writes its out parameter into the shared
 * field MyConnect.Instance.exp, so each call overwrites the value the previous call left there.
 */
using MyLibrary;
using VALSAVIO.Model;
using System.Collections.Generic;
using System.Data;
using VALSAVIO.Genel;

namespace VALSAVIO.SevkiyatSorumlusu
{
    internal class clsIslemler
    {
        /// <summary>
        /// The Lazy wrapper builds one shared instance on first access. The constructor is still
        /// public, so other code can create separate instances.
        /// </summary>
        public static clsIslemler Instance => lazy.Value;
        static System.Lazy<clsIslemler> lazy = new System.Lazy<clsIslemler>(() => { return new clsIslemler(); });
        public clsIslemler()
        {

        }
        /// <summary>
        /// Returns lines on REZERV_TIPI = 2 orders whose KIOKS_TAKIP equals
        /// SatirBilgisi.AtamaBekleyenler (0). Because the WHERE tests FS.KIOKS_TAKIP, a header with
        /// no matching SIPARIS_S row is filtered out even though the join is LEFT OUTER.
        /// </summary>
        public List<AtamaBekleyenler> AtamaBekleyenKayitlar()
        {
            var lst = new List<AtamaBekleyenler>();

            var dt = MyConnect.Instance.ExecuteReader(clsGenel.MyConnect, string.Format("SELECT FB.ID, FS.ID, FB.FIS_NO [Sipariş No], TM.KALITE AS Kalite, " +
                "TEDARIKCI.ACIKLAMA AS Tedarikçi, MENSEI.ACIKLAMA AS Menşe, SEKIL.ACIKLAMA AS Şekil, TM.YUZEY AS Yüzey, TM.EN_ET AS [En / Et], " +
                "TM.CAP_KALINLIK AS [Çap / Kalınlık], FS.MIKTAR Miktar, FS.MUSTERI_STOK_KODU Boy, cr.ACIKLAMASI " +
                "FROM LANRERO_{0}_SIPARIS_B AS FB LEFT OUTER JOIN " +
                "LANRERO_{0}_CARILER AS CR ON FB.CARI_ID = CR.ID LEFT OUTER JOIN " +
                "LANRERO_{0}_SIPARIS_S AS FS ON FB.ID = FS.BASLIK_ID LEFT OUTER JOIN " +
                "LANRERO_{0}_MALZEME AS TM ON FS.ITEM_ID = TM.ID LEFT OUTER JOIN " +
                "LANRERO_{0}_KATEGORI AS TEDARIKCI ON TM.TEDARIKCI_ID = TEDARIKCI.ID LEFT OUTER JOIN " +
                "LANRERO_{0}_KATEGORI AS MENSEI ON TM.MENSEI_ID = MENSEI.ID LEFT OUTER JOIN " +
                "LANRERO_{0}_KATEGORI AS SEKIL ON TM.SEKIL_ID = SEKIL.ID " +
                "WHERE REZERV_TIPI = 2 AND FS.KIOKS_TAKIP = {1}", clsGenel.User.firmaBilgileri.FirmaKodu, (int)SatirBilgisi.AtamaBekleyenler), CommandType.Text, 60, out MyConnect.Instance.exp);

            // Fields are read by column position, so reordering or adding columns in the SELECT
            // shifts every mapping below. Boy is filled from MUSTERI_STOK_KODU and converted to an
            // integer.
            foreach (DataRow row in dt.Rows)
            {
                var bilgi = new AtamaBekleyenler()
                {
                    BaslikID = row[0]._ToIntegerR(),
                    SatirID = row[1]._ToIntegerR(),
                    SiparisNo = row[2]._ToString(),
                    Kalite = row[3]._ToString(),
                    Tedarikci = row[4]._ToString(),
                    Mense = row[5]._ToString(),
                    Sekil = row[6]._ToString(),
                    Yuzey = row[7]._ToString(),
                    EnEt = row[8]._ToDecimalR(),
                    CapKalinlik = row[9]._ToDecimalR(),
                    Miktar = row[10]._ToDecimalR(),
                    Boy = row[11]._ToIntegerR(),
                    Musteri = row[12]._ToString(),
                };

                lst.Add(bilgi);
            }

            return lst;
        }
        /// <summary>
        /// Returns lines with KIOKS_TAKIP = 1, written as a literal rather than taken from
        /// SatirBilgisi.Islemdekiler, so the two must be kept equal by hand. Column 14 sums
        /// CikilacakKilo of KIOKS_HAFIZA records with HaziraAl = 0, and column 15 sums those with
        /// HaziraAl = 1. ISNULL turns a line with no records into 0. A KIOKS_DURUMU outside 0..2
        /// yields NULL for the status text.
        /// </summary>
        public List<Islemdekiler> AtananKayitlar()
        {
            var lst = new List<Islemdekiler>();

            var dt = MyConnect.Instance.ExecuteReader(clsGenel.MyConnect, string.Format("SELECT FB.ID, FS.ID, FB.FIS_NO [Sipariş No], TM.KALITE AS Kalite, " +
                "TEDARIKCI.ACIKLAMA AS Tedarikçi, MENSEI.ACIKLAMA AS Menşe, SEKIL.ACIKLAMA AS Şekil, TM.YUZEY AS Yüzey, TM.EN_ET AS [En / Et], " +
                "TM.CAP_KALINLIK AS [Çap / Kalınlık], FS.MIKTAR Miktar, FS.MUSTERI_STOK_KODU Boy, CASE KIOKS_DURUMU WHEN 0 THEN 'Beklemede' " +
                "WHEN 1 THEN 'İşlemde' WHEN 2 THEN 'Kapandı' END, KS.NAME_, " +
                "ISNULL((SELECT SUM(KH1.CikilacakKilo) FROM LANRERO_{0}_KIOKS_HAFIZA AS KH1 WITH(NOLOCK) WHERE KH1.SatirID = FS.ID AND KH1.HaziraAl = 0),0), " +
                "ISNULL((SELECT SUM(KH2.CikilacakKilo) FROM LANRERO_{0}_KIOKS_HAFIZA AS KH2 WITH(NOLOCK) WHERE KH2.SatirID = FS.ID AND KH2.HaziraAl = 1),0), cr.ACIKLAMASI " +
                "FROM LANRERO_{0}_SIPARIS_B AS FB WITH(NOLOCK) LEFT OUTER JOIN " +
                "LANRERO_{0}_CARILER AS CR WITH(NOLOCK) ON FB.CARI_ID = CR.ID LEFT OUTER JOIN " +
                "LANRERO_{0}_SIPARIS_S AS FS WITH(NOLOCK) ON FB.ID = FS.BASLIK_ID LEFT OUTER JOIN " +
                "LANRERO_{0}_MALZEME AS TM WITH(NOLOCK) ON FS.ITEM_ID = TM.ID LEFT OUTER JOIN " +
                "LANRERO_{0}_KATEGORI AS TEDARIKCI WITH(NOLOCK) ON TM.TEDARIKCI_ID = TEDARIKCI.ID LEFT OUTER JOIN " +
                "LANRERO_{0}_KATEGORI AS MENSEI WITH(NOLOCK) ON TM.MENSEI_ID = MENSEI.ID LEFT OUTER JOIN " +
                "LANRERO_{0}_KATEGORI AS SEKIL WITH(NOLOCK) ON TM.SEKIL_ID = SEKIL.ID LEFT OUTER JOIN " +
                "LANRERO_{0}_KIOKS AS KS WITH(NOLOCK) ON FS.KIOKS_ID = KS.ID " +
                "WHERE REZERV_TIPI = 2 AND FS.KIOKS_TAKIP = 1 " +
                "group by FB.ID, FS.ID, FB.FIS_NO, TM.KALITE, TEDARIKCI.ACIKLAMA, MENSEI.ACIKLAMA, SEKIL.ACIKLAMA, TM.YUZEY, TM.EN_ET, TM.CAP_KALINLIK, FS.MIKTAR, FS.MUSTERI_STOK_KODU, KIOKS_DURUMU, KS.NAME_, cr.ACIKLAMASI ",
                clsGenel.User.firmaBilgileri.FirmaKodu), CommandType.Text, 60, out MyConnect.Instance.exp);

            // Every selected column appears in the GROUP BY, so the grouping only collapses
            // duplicate rows produced by the joins. The two sums are correlated subqueries per
            // FS.ID and are not affected by it.
            foreach (DataRow row in dt.Rows)
            {
                var bilgi = new Islemdekiler()
                {
                    BaslikID = row[0]._ToIntegerR(),
                    SatirID = row[1]._ToIntegerR(),
                    SiparisNo = row[2]._ToString(),
                    Kalite = row[3]._ToString(),
                    Tedarikci = row[4]._ToString(),
                    Mense = row[5]._ToString(),
                    Sekil = row[6]._ToString(),
                    Yuzey = row[7]._ToString(),
                    EnEt = row[8]._ToDecimalR(),
                    CapKalinlik = row[9]._ToDecimalR(),
                    Miktar = row[10]._ToDecimalR() - row[15]._ToDecimalR(),
                    Boy = row[11]._ToIntegerR(),
                    IslemDurumu = row[12]._ToString(),
                    IslemeAlan = row[13]._ToString(),
                    HazirOlanKilo = row[14]._ToDecimalR(),
                    Musteri = row[16]._ToString(),
                };

                lst.Add(bilgi);
            }

            return lst;
        }
        /// <summary>
        /// Returns one entry per KIOKS_HAFIZA record with HaziraAl = 1, not one per order line.
        /// FS.ID IS NOT NULL drops records whose SatirID matches no SIPARIS_S row. ORDER BY 1,2,3
        /// sorts by FB.ID, FS.ID and then KH.ID.
        /// </summary>
        public List<HazirdaBekleyenler> HazirKayitlar()
        {
            var lst = new List<HazirdaBekleyenler>();

            var dt = MyConnect.Instance.ExecuteReader(clsGenel.MyConnect, string.Format("SELECT FB.ID, FS.ID, KH.ID, FB.FIS_NO, CR.ACIKLAMASI, TM.KALITE AS Kalite, " +
                "TEDARIKCI.ACIKLAMA AS Tedarikçi, MENSEI.ACIKLAMA AS Menşe, SEKIL.ACIKLAMA AS Şekil, TM.YUZEY AS Yüzey, TM.EN_ET AS [En / Et], " +
                "TM.CAP_KALINLIK AS [Çap / Kalınlık], KH.CikilacakBoy, KH.CikilacakKilo, KH.Adet, ITEM_ID, BIRIM_ID, BIRIM_FIYAT, INDIRIM_TURU, INDIRIM, KDV_ORAN, " +
                "MUSTERI_STOK_KODU, SERI_LOT, KH.LotNo " +
                "FROM LANRERO_{0}_KIOKS_HAFIZA AS KH WITH(NOLOCK) LEFT OUTER JOIN " +
                "LANRERO_{0}_SIPARIS_S AS FS WITH(NOLOCK) ON KH.SatirID = FS.ID LEFT OUTER JOIN " +
                "LANRERO_{0}_SIPARIS_B AS FB WITH(NOLOCK) ON FB.ID = FS.BASLIK_ID LEFT OUTER JOIN " +
                "LANRERO_{0}_MALZEME AS TM WITH(NOLOCK) ON FS.ITEM_ID = TM.ID LEFT OUTER JOIN " +
                "LANRERO_{0}_KATEGORI AS TEDARIKCI WITH(NOLOCK) ON TM.TEDARIKCI_ID = TEDARIKCI.ID LEFT OUTER JOIN " +
                "LANRERO_{0}_KATEGORI AS MENSEI WITH(NOLOCK) ON TM.MENSEI_ID = MENSEI.ID LEFT OUTER JOIN " +
                "LANRERO_{0}_KATEGORI AS SEKIL WITH(NOLOCK) ON TM.SEKIL_ID = SEKIL.ID LEFT OUTER JOIN " +
                "LANRERO_{0}_CARILER AS CR WITH(NOLOCK) ON FB.CARI_ID = CR.ID " +
                "WHERE HaziraAl = 1 and FS.ID IS NOT NULL ORDER BY 1,2,3",
                clsGenel.User.firmaBilgileri.FirmaKodu), CommandType.Text, 60, out MyConnect.Instance.exp);

            foreach (DataRow row in dt.Rows)
            {
                var bilgi = new HazirdaBekleyenler()
                {
                    SiparisID = row[0]._ToIntegerR(),
                    SatirID = row[1]._ToIntegerR(),
                    HafizaID = row[2]._ToIntegerR(),
                    SiparisNo = row[3]._ToString(),
                    Musteri = row[4]._ToString(),
                    Kalite = row[5]._ToString(),
                    Tedarikci = row[6]._ToString(),
                    Mense = row[7]._ToString(),
                    Sekil = row[8]._ToString(),
                    Yuzey = row[9]._ToString(),
                    EnEt = row[10]._ToDoubleR(),
                    CapKalinlik = row[11]._ToDoubleR(),
                    Boy = row[12]._ToDecimalR(),
                    Kilo = row[13]._ToDecimalR(),
                    Adet = row[14]._ToIntegerR(),
                    UrunID = row[15]._ToIntegerR(),
                    BirimID = row[16]._ToIntegerR(),
                    BirimFiyat = row[17]._ToDecimalR(),
                    IndirimTuru = row[18]._ToBooleanR(),
                    Indirim = row[19]._ToDecimalR(),
                    KdvOran = row[20]._ToDecimalR(),
                    MusteriStokKodu = row[21]._ToString(),
                    Lot = row[22]._ToBooleanR(),
                    LotNo = row[23]._ToString(),
                    Gui = System.Guid.NewGuid().ToString(),
                };

                lst.Add(bilgi);
            }

            return lst;


        }

        /// <summary>
        /// Returns every row of the company's KIOKS table with no filter and no ORDER BY, so the
        /// order is whatever the database returns.
        /// </summary>
        public List<Kioks> KioksListesi()
        {
            var lst = new List<Kioks>();

            var dt = MyConnect.Instance.ExecuteReader(clsGenel.MyConnect, "SELECT ID, NAME_ FROM LANRERO_" + clsGenel.User.firmaBilgileri.FirmaKodu + "_KIOKS ", CommandType.Text, 60, out MyConnect.Instance.exp);

            foreach (DataRow row in dt.Rows)
            {
                var bilgi = new Kioks()
                {
                    ID = row[0]._ToIntegerR(),
                    Adi = row[1]._ToString()
                };

                lst.Add(bilgi);
            }

            return lst;
        }

        /// <summary>
        /// Writes the numeric enum value into KIOKS_TAKIP, which decides which of the query methods
        /// above lists the line. Only Kaldirildi runs a second UPDATE that stamps KALDIRAN with the
        /// current user's ID and KALDIRILMA with the server time from GETDATE().
        /// </summary>
        public void SatirHarektlendir(int satirID, SatirBilgisi satirBilgisi)
        {
            MyConnect.Instance.ExecuteNonQuery(clsGenel.MyConnect, string.Format("UPDATE LANRERO_{0}_SIPARIS_S SET KIOKS_TAKIP = {1} " +
                "WHERE ID = {2}", clsGenel.User.firmaBilgileri.FirmaKodu, (int)satirBilgisi, satirID), CommandType.Text, 60, out MyConnect.Instance.exp);

            if (satirBilgisi == SatirBilgisi.Kaldirildi)
            {
                MyConnect.Instance.ExecuteNonQuery(clsGenel.MyConnect, string.Format("UPDATE LANRERO_{0}_SIPARIS_S SET KALDIRAN = {1}, KALDIRILMA = GETDATE() " +
                "WHERE ID = {2}", clsGenel.User.firmaBilgileri.FirmaKodu, clsGenel.User.ID, satirID), CommandType.Text, 60, out MyConnect.Instance.exp);
            }
        }

        /// <summary>
        /// These numeric values are stored in KIOKS_TAKIP, so renumbering or reordering members
        /// changes the meaning of rows already in the database. AtamaBekleyenler is 0 and the rest
        /// follow as 1, 2 and 3.
        /// </summary>
        public enum SatirBilgisi
        {
            AtamaBekleyenler = 0,
            Islemdekiler,
            Kapandi,
            Kaldirildi,
        }

        /// <summary>
        /// These values are written into the HaziraAl column of KIOKS_HAFIZA: Beklemede is 0,
        /// HaziraAl is 1 and Sevket is 2.
        /// </summary>
        public enum SevkBilgisi
        {
            Beklemede = 0,
            HaziraAl,
            Sevket,
        }

        /// <summary>
        /// Only records of the line still at HaziraAl = 0 are changed, so repeated calls leave
        /// already-moved records alone. Passing HaziraAl moves pending records into HazirKayitlar
        /// and, in AtananKayitlar, out of HazirOlanKilo and into the amount subtracted from Miktar.
        /// Passing Beklemede writes 0 over 0 and changes nothing.
        /// </summary>
        public void HaziraAl(int satirID, SevkBilgisi sevkBilgisi)
        {
            MyConnect.Instance.ExecuteNonQuery(clsGenel.MyConnect, string.Format("UPDATE LANRERO_{0}_KIOKS_HAFIZA SET HaziraAl = {1} WHERE SatirID = {2} and HaziraAl = 0",
                clsGenel.User.firmaBilgileri.FirmaKodu, (int)sevkBilgisi, satirID), CommandType.Text, 60, out MyConnect.Instance.exp);
        }

        /// <summary>
        /// Inserts a kiosk/line pair into KIOKSA_ATANANLAR without touching KIOKS_TAKIP; moving the
        /// line to another stage is left to SatirHarektlendir. The statement itself does not check
        /// whether the pair already exists.
        /// </summary>
        public void SatirKioksKaydi(int satirID, int kioksID)
        {
            MyConnect.Instance.ExecuteNonQuery(clsGenel.MyConnect, string.Format("INSERT INTO LANRERO_{0}_KIOKSA_ATANANLAR (KIOKS_ID, SATIR_ID) VALUES ({1}, {2}) ",
                clsGenel.User.firmaBilgileri.FirmaKodu, kioksID, satirID), CommandType.Text, 60, out MyConnect.Instance.exp);
        }
    }
}
