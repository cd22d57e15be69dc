/*
 * Reads incoming purchase order lines that carry an in-transit reference and builds goods-receipt
 * line objects from them. clsAnaSiparisModulu runs raw SQL through MyLibrary.MyConnect against
 * per-company tables named LANRERO_<FirmaKodu>_..., using the current user's company code. Both
 * queries select only order lines whose YOLDAKININ_REFERANSI is in the given ID list, whose
 * YOLDAKININ_REFERANSI_ATANDIMI is 0 and whose material has SERI_LOT = 1. The row query also
 * limits results to the user's depot. The count method and the row method can be called
 * independently; the module is reached through the static Instance.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Data.Filtering;
using DevExpress.XtraGrid.Views.Grid;
using MyLibrary;
using VALSAVIO.Genel;

namespace VALSAVIO.MalKabulYonetimi
{
    /// <summary>
    /// One goods-receipt line. KdvTutar, Tutar, Islem and Hesap are computed on each read from the
    /// stored fields, so changing Miktar, Fiyat, Indirim, IndirimCesidi or KdvOran changes them at
    /// once.
    /// </summary>
    public class clsAnaSiparisSatir
    {
        public int ID { get; set; }
        public int ItemID { get; set; }
        public int BirimID { get; set; }
        public double YuklenenMiktar { get; set; }
        public string Kalite { get; set; }
        public string Kodu { get; set; }
        public string Aciklamasi { get; set; }
        public double Miktar { get; set; }
        public string Birim { get; set; }
        public double Fiyat { get; set; }
        public bool IndirimCesidi { get; set; }
        public double Indirim { get; set; }
        public double KdvOran { get; set; }
        /// <summary>
        /// VAT is applied to the discounted net amount Hesap, not to Miktar * Fiyat. For example,
        /// Hesap 40 with KdvOran 18 gives KdvTutar 7.2 and Tutar 40 * 118 / 100 = 47.2.
        /// </summary>
        public double KdvTutar { get { return (Hesap * KdvOran) / 100; } }
        public double Tutar { get { return Hesap * (KdvOran + 100) / 100; } }
        public string MusteriStokKodu { get; set; }
        public DateTime TeslimTarihi { get; set; }
        public bool visi { get; set; }
        /// <summary>
        /// An empty string takes priority: a line with ItemID 0 returns "" even when visi is false.
        /// Otherwise visi false gives "Silinecek", and every other line gives "Kaydedilecek.".
        /// </summary>
        public string Islem
        {
            get
            {
                if (ItemID == 0)
                    return "";
                else if (visi == false)
                    return "Silinecek";
                else
                    return "Kaydedilecek.";
            }
        }
        /// <summary>
        /// IndirimCesidi true treats Indirim as a percentage; false treats it as a fixed amount.
        /// With Miktar 10 and Fiyat 5, an Indirim of 20 gives 50 - 10 = 40 as a percentage, or 50 -
        /// 20 = 30 as an amount. Nothing stops the result from going negative.
        /// </summary>
        public double Hesap
        {
            get
            {
                double deg = 0;

                if (IndirimCesidi == true)
                    deg = Miktar * Fiyat - (Miktar * Fiyat * Indirim) / 100;
                else
                    deg = Miktar * Fiyat - Indirim;

                return deg;
            }
        }
        public string UreticiKodu { get; set; }
        public string Ozellik { get; set; }
        public int SatirNo { get; set; }
        public int Tur { get; set; }
        public int BaslikID { get; set; }
        public string Tedarikci { get; set; }
        public string Mensei { get; set; }
        public string Sekil { get; set; }
        public string Yuzey { get; set; }
        public double EnEt { get; set; }
        public double CapKalinlik { get; set; }
        public double CikisAdet { get; set; }
        public double SatirKuru { get; set; }
        public int CikilacakLotAdedi { get; set; }
        public string Gui { get; set; }
        public bool SeriLot { get; set; }
        public int adetHafiza { get; set; }
        public string IlaveNot { get; set; }
        public bool TamBoy { get; set; }
        public string BOYMUKESIMMI { get; set; }
        public string MUSTERIDEISLEMGORDUMU { get; set; }
        public string NAKLIYEODENDIMI { get; set; }
        public decimal Yoldaki { get; set; }
        public string GUI_ID { get; set; }
        public string NOT { get; set; }
        public bool DisAlim { get; set; }
        /// <summary>
        /// GelenSatinalmaSiparisinSatirlari starts this as an empty list for each line it builds.
        /// </summary>
        public List<clsAnaLot_> REFERANS_LOTLARI { get; set; }
        /// <summary>
        /// Only code in the same assembly can assign this; the loader below sets it from the
        /// query's last column.
        /// </summary>
        public int YOLDAKININ_REFERANSI { get; internal set; }
    }

    /// <summary>
    /// A lot record that can be attached to a line through REFERANS_LOTLARI. Apart from creating
    /// the empty list, the code here builds no instances.
    /// </summary>
    public class clsAnaLot_
    {
        public int ID { get; set; } //LOT ID
        public string LotNo { get; set; }
        public double LotBoy { get; set; }
        public double LotKilo { get; set; }
        public double CikilacakBoy { get; set; }
        public double CikilacakKilo { get; set; }
        public int Adet { get; set; }
        public bool Sec { get; set; }
        public string Gui { get; set; }
        public bool TAMBOY { get; set; }
        public string Tolerans { get; set; }
    }

    public class clsAnaSiparisModulu
    {
        /// <summary>
        /// Returns the number of matching order lines, so 0 means none qualify. The ID list is
        /// joined with commas straight into the IN clause. Any exception from the call is written
        /// into the shared MyConnect.Instance.exp field rather than returned.
        /// </summary>
        public int GelenSatinalmaSiparisindenMalSatildiMi(List<int> satirID)
        {
            return MyLibrary.MyConnect.Instance.ExecuteScalar_Int(clsGenel.MyConnect, @"SELECT COUNT(FS.ID) FROM LANRERO_" + clsGenel.User.firmaBilgileri.FirmaKodu +
                                            @"_SIPARIS_S AS FS LEFT OUTER JOIN LANRERO_" + clsGenel.User.firmaBilgileri.FirmaKodu + @"_MALZEME AS MZ 
                                            ON FS.ITEM_ID = MZ.ID 
                                            WHERE YOLDAKININ_REFERANSI IN (" + string.Join(",", satirID) + @") AND FS.YOLDAKININ_REFERANSI_ATANDIMI = 0
                                            AND MZ.SERI_LOT = 1",
                                               CommandType.Text, 60, out MyLibrary.MyConnect.Instance.exp);
        }

        /// <summary>
        /// The WHERE clause tests columns from MZ and FB, so lines without a matching material or
        /// order header drop out even though the joins are LEFT OUTER. Only headers whose AMBAR_ID
        /// equals the logged-in user's DEPO_ID are kept.
        /// </summary>
        public List<clsAnaSiparisSatir> GelenSatinalmaSiparisinSatirlari(List<int> satirID)
        {
            List<clsAnaSiparisSatir> liste = new List<clsAnaSiparisSatir>();
            string qry = string.Format(@"SELECT FS.ID, FS.ITEM_ID, FS.BIRIM_ID, MB.KODU, MZ.KODU, MZ.LOGO_KODU, FS.MIKTAR, FS.BIRIM_FIYAT, FS.INDIRIM_TURU, FS.INDIRIM, FS.KDV_ORAN,
                                         FS.MUSTERI_STOK_KODU, FS.TESLIM_TARIHI, MZ.KALITE, MZ.URETICIKODU, FS.SATIR_NO, TEDARIKCI.ACIKLAMA, MENSEI.ACIKLAMA, SEKIL.ACIKLAMA,
                                         MZ.YUZEY, MZ.EN_ET, MZ.CAP_KALINLIK, CIKILACAK_BOY_ADEDI, MZ.SERI_LOT,FS.ILAVENOT, FS.TAM_BOY, FS.BOYMU_KESIM_MI, FS.MUSTERIDE_ISLEM_GORDUMU, FS.NAKLIYE_ODENDI_MI, fs.PERSONEL_NOTU, FS.DIS_ALIM, FB.KUR_ORAN,
                                         CR.ACIKLAMASI MÜŞTERİ, FB.ID, FS.TUR, FS.YOLDAKININ_REFERANSI 
                                         FROM LANRERO_{0}_SIPARIS_S AS FS 
                                         LEFT OUTER JOIN LANRERO_{0}_MALZEME AS  MZ 
                                         ON FS.ITEM_ID = MZ.ID 
                                         LEFT OUTER JOIN LANRERO_{0}_MALZEME_BIRIMI AS MB 
                                         ON FS.BIRIM_ID = MB.ID 
                                         LEFT OUTER JOIN LANRERO_{0}_KATEGORI AS TEDARIKCI 
                                         ON MZ.TEDARIKCI_ID = TEDARIKCI.ID 
                                         LEFT OUTER JOIN LANRERO_{0}_KATEGORI AS MENSEI
                                         ON MZ.MENSEI_ID = MENSEI.ID 
                                         LEFT OUTER JOIN LANRERO_{0}_KATEGORI AS SEKIL 
                                         ON MZ.SEKIL_ID = SEKIL.ID
                                         LEFT OUTER JOIN LANRERO_{0}_SIPARIS_B AS FB
                                         ON FB.ID = FS.BASLIK_ID
                                         LEFT OUTER JOIN LANRERO_{0}_CARILER AS CR
                                         ON FB.CARI_ID = CR.ID 
                                         WHERE FS.YOLDAKININ_REFERANSI IN ({1}) AND FS.YOLDAKININ_REFERANSI_ATANDIMI = 0 and FB.AMBAR_ID = {2} AND MZ.SERI_LOT = 1", clsGenel.User.firmaBilgileri.FirmaKodu,
                   string.Join(",", satirID), clsGenel.User.ambarBilgileri.DEPO_ID);
            // The call uses a 60-second command timeout, and its error goes into the shared exp
            // field. The rows are then mapped by column position.
            DataTable dt = MyLibrary.MyConnect.Instance.ExecuteReader(clsGenel.MyConnect, qry, CommandType.Text, 60,
                                                                   out MyLibrary.MyConnect.Instance.exp);
            // Fields are read by ordinal, so the SELECT list order must stay exactly in step with
            // the indexes 0 to 35 below. Two columns are both named KODU and three are named
            // ACIKLAMA, so they cannot be told apart by name.
            foreach (DataRow row in dt.Rows)
            {
                liste.Add(new clsAnaSiparisSatir
                {
                    ID = MyLibrary.MyExtension._ToIntegerR(row[0]),
                    ItemID = MyLibrary.MyExtension._ToIntegerR(row[1]),
                    BirimID = MyLibrary.MyExtension._ToIntegerR(row[2]),
                    Birim = MyLibrary.MyExtension._ToString(row[3]),
                    Kodu = MyLibrary.MyExtension._ToString(row[4]),
                    Aciklamasi = MyLibrary.MyExtension._ToString(row[5]),
                    Miktar = MyLibrary.MyExtension._ToDoubleR(row[6]),
                    YuklenenMiktar = MyLibrary.MyExtension._ToDoubleR(row[6]),
                    Fiyat = MyLibrary.MyExtension._ToDoubleR(row[7]),
                    IndirimCesidi = MyLibrary.MyExtension._ToBooleanR(row[8]),
                    Indirim = MyLibrary.MyExtension._ToDoubleR(row[9]),
                    KdvOran = MyLibrary.MyExtension._ToDoubleR(row[10]),
                    MusteriStokKodu = MyLibrary.MyExtension._ToString(row[11]),
                    CikisAdet = MyLibrary.MyExtension._ToIntegerR(row[11]),
                    TeslimTarihi = MyLibrary.MyExtension._ToDateTimeR(row[12]),
                    Kalite = MyLibrary.MyExtension._ToString(row[13]),
                    UreticiKodu = MyLibrary.MyExtension._ToString(row[14]),
                    SatirNo = MyLibrary.MyExtension._ToIntegerR(row[15]),
                    Tedarikci = MyLibrary.MyExtension._ToString(row[16]),
                    Mensei = MyLibrary.MyExtension._ToString(row[17]),
                    Sekil = MyLibrary.MyExtension._ToString(row[18]),
                    Yuzey = MyLibrary.MyExtension._ToString(row[19]),
                    EnEt = MyLibrary.MyExtension._ToDoubleR(row[20]),
                    CapKalinlik = MyLibrary.MyExtension._ToDoubleR(row[21]),
                    CikilacakLotAdedi = MyLibrary.MyExtension._ToIntegerR(row[22]),
                    adetHafiza = MyLibrary.MyExtension._ToIntegerR(row[22]),
                    SeriLot = MyLibrary.MyExtension._ToBooleanR(row[23]),
                    IlaveNot = MyLibrary.MyExtension._ToString(row[24]),
                    TamBoy = MyLibrary.MyExtension._ToBooleanR(row[25]),
                    visi = true,
                    Gui = System.Guid.NewGuid().ToString(),
                    REFERANS_LOTLARI = new List<clsAnaLot_>(),
                    BOYMUKESIMMI = MyLibrary.MyExtension._ToString(row[26]),
                    MUSTERIDEISLEMGORDUMU = MyLibrary.MyExtension._ToString(row[27]),
                    NAKLIYEODENDIMI = MyLibrary.MyExtension._ToString(row[28]),
                    NOT = MyLibrary.MyExtension._ToString(row[29]),
                    DisAlim = MyLibrary.MyExtension._ToBooleanR(row[30]),
                    SatirKuru = MyLibrary.MyExtension._ToDoubleR(row[31]),
                    Ozellik = MyLibrary.MyExtension._ToString(row[32]),
                    BaslikID = MyLibrary.MyExtension._ToIntegerR(row[33]),
                    Tur = MyLibrary.MyExtension._ToIntegerR(row[34]),
                    YOLDAKININ_REFERANSI = MyLibrary.MyExtension._ToIntegerR(row[35]),
                    GUI_ID = System.Guid.NewGuid().ToString()
                });
            }
            return liste;
        }

        /// <summary>
        /// Instance reads lazy.Value in its own static initializer, so the single module object is
        /// created when the class is first used, not on first access to Instance.
        /// </summary>
        private static readonly Lazy<clsAnaSiparisModulu> lazy =
            new Lazy<clsAnaSiparisModulu>(() => new clsAnaSiparisModulu());
        public static clsAnaSiparisModulu Instance = lazy.Value;
    }
}
