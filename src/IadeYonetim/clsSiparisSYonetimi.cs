/*
 * Loads one complete order by its ID from company-specific tables and returns it as a clsSiparisS.
 * It runs four queries in a fixed order: the header, the lines joined to material, unit and
 * category data, the invoiced quantity per line, and the lot references per line. The later steps
 * attach their results to lines by matching line IDs, so the lines must already be loaded when
 * they run. Every table name is built from the current user's FirmaKodu. Each query reports its
 * errors through the shared MyConnect.Instance.exp field.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraPrinting;
using MyLibrary;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using VALSAVIO.Genel;
using static MyLibrary.MyConnect;

namespace VALSAVIO.IadeYonetim
{
    public class clsSiparisSYonetimi
    {
        #region Instance
        /// <summary>
        /// Lazy&lt;T&gt; creates the shared instance on first access to Instance and, in its
        /// default mode, creates it only once across threads. The public constructor still allows
        /// separate instances.
        /// </summary>
        private static Lazy<clsSiparisSYonetimi> lazy = new Lazy<clsSiparisSYonetimi>(() => new clsSiparisSYonetimi());
        internal static clsSiparisSYonetimi Instance { get { return lazy.Value; } }
        public clsSiparisSYonetimi()
        {
        }
        #endregion

        /// <summary>
        /// Returns null when no header row has the given ID. Otherwise it returns the header with
        /// all its lines, each line's remaining quantity and its lot references.
        /// </summary>
        internal clsSiparisS SiparisGetir(int ID)
        {
            // Stays null if the header query returns no rows, which is checked after the loop.
            clsSiparisS sip = null;
            //İlk siparişin başlığı gelir.
            foreach (System.Data.DataRow item in MyConnect.Instance.ExecuteReader
                (clsGenel.MyConnect, @"SELECT FB.CARI_ID, FB.FIS_NO, FB.ACIKLAMASI, SEVKIYAT_ID,
                 BELGE_NO, TARIH, SAAT, AMBAR_ID, MUSTERI_SIPARIS_NO,TESLIM_TARIHI, GECERLILIK_SURESI, FB.TUR, KATEGORI_ID,
                 MAIL1, MAIL2, MAIL_CHK1, MAIL_CHK2, YETKILI2, YETKILI1, TELEFON, EKLEYEN_TARIHI, EKLEYEN_SAATI,
                 EKLEYEN_ID, KUR, KUR_ORAN, PESINAT_ORANI, PESINAT_TUTARI, PESINAT_TARIHI, BAKIYE_ODEMESI, MIKTAR_TOLERANSI,
                 TESLIM_SEKLI, PERSONEL_MESAJI, IPTAL_EDEN, IPTAL_TARIHI, IPTAL_SAATI, IPTAL_NEDENI, SILEN_KULLANICI, SILME_TARIHI, SILME_SAATI, SILME_NEDENI
                    ,GUNCELLEYEN_ID,GUNCELLEME_TARIHI,GUNCELLEME_SAATI,ULTRASON_ID, SATICI_ID FROM LANRERO_" + clsGenel.User.firmaBilgileri.FirmaKodu + "_SIPARIS_B AS FB WHERE FB.ID = " + ID,
                 System.Data.CommandType.Text, 60, out MyConnect.Instance.exp).Rows)
            {
                // Each column is read by position, so the indexes must follow the SELECT list
                // exactly. Column 12, KATEGORI_ID, goes into projeID. If several rows came back,
                // the last one would win.
                sip = new clsSiparisS()
                {
                    ID = ID,
                    CariID = item[0]._ToIntegerR(),
                    FisKodu = item[1]._ToString(),
                    Aciklamasi = item[2]._ToString(),
                    SevkiyatID = item[3]._ToIntegerR(),
                    BelgeNo = item[4]._ToString(),
                    Tarih = item[5]._ToDateTimeR(),
                    Saat = item[6]._ToIntegerR(),
                    AmbarID = item[7]._ToIntegerR(),
                    MusteriSiparisNo = item[8]._ToString(),
                    TeslimTarihi = item[9]._ToDateTimeR(),
                    GecerlilikSuresi = item[10]._ToIntegerR(),
                    Tur = item[11]._ToIntegerR(),
                    projeID = item[12]._ToIntegerR(),
                    Mail1 = item[13]._ToString(),
                    Mail2 = item[14]._ToString(),
                    Mail1Chk = item[15]._ToBooleanR(),
                    Mail2Chk = item[16]._ToBooleanR(),
                    Yetkili2 = item[17]._ToString(),
                    Yetkili1 = item[18]._ToString(),
                    Telefon = item[19]._ToString(),
                    EkleyenTarih = item[20]._ToDateTimeR(),
                    EklenmeSaati = item[21]._ToIntegerR(),
                    EkleyenID = item[22]._ToIntegerR(),
                    Kur = item[23]._ToString(),
                    KurOran = item[24]._ToDoubleR(),
                    PesinatOrani = item[25]._ToIntegerR(),
                    PesinatTutari = item[26]._ToDoubleR(),
                    PesinatTarihi = item[27]._ToDateTimeR(),
                    BakiyeOdemesi = item[28]._ToIntegerR(),
                    MiktarToleransi = item[29]._ToString(),
                    TeslimSekli = item[30]._ToIntegerR(),
                    PersonelMesaji = item[31]._ToString(),
                    IptalEden = item[32]._ToIntegerR(),
                    IptalTarihi = item[33]._ToDateTimeR(),
                    IptalSaati = item[34]._ToIntegerR(),
                    IptalNedeni = item[35]._ToString(),
                    Silen = item[36]._ToIntegerR(),
                    SilmeTarihi = item[37]._ToDateTimeR(),
                    SilmeSaati = item[38]._ToIntegerR(),
                    SilmeNedeni = item[39]._ToString(),
                    GuncelleyenID = item[40]._ToIntegerR(),
                    GuncellenenTarih = item[41]._ToDateTimeR(),
                    GuncellenenSaati = item[42]._ToIntegerR(),
                    UltrasonId = item[43]._ToIntegerR(),
                    SATICI_ID = item[44]._ToIntegerR(),
                    Satirlar = new List<clsSiparisSatirS>()
                };
            }
            // Without a header the line, invoice and lot queries are not run.
            if (sip == null) return null;

            //Sipariş'in satırları getirgeliyor.
            foreach (System.Data.DataRow item in MyConnect.Instance.ExecuteReader(clsGenel.MyConnect, string.Format(@"SELECT FS.ID, FS.ITEM_ID, FS.BIRIM_ID, MB.KODU,
                                                                        MZ.KODU, MZ.LOGO_KODU, FS.MIKTAR, FS.BIRIM_FIYAT, FS.INDIRIM_TURU, FS.INDIRIM, FS.KDV_ORAN,
                                                                        FS.MUSTERI_STOK_KODU, FS.TESLIM_TARIHI, MZ.KALITE, MZ.URETICIKODU, FS.SATIR_NO,
                                                                        TEDARIKCI.ACIKLAMA, MENSEI.ACIKLAMA, SEKIL.ACIKLAMA, MZ.YUZEY,
                                                                        MZ.EN_ET, MZ.CAP_KALINLIK, CIKILACAK_BOY_ADEDI, MZ.SERI_LOT,
                                                                        FS.ILAVENOT, FS.TAM_BOY,FS.BOYMU_KESIM_MI,FS.MUSTERIDE_ISLEM_GORDUMU,FS.NAKLIYE_ODENDI_MI
                                                                        FROM LANRERO_{0}_SIPARIS_S AS FS
                                                                        LEFT OUTER JOIN LANRERO_{0}_MALZEME AS MZ ON FS.ITEM_ID = MZ.ID
                                                                        LEFT OUTER JOIN LANRERO_{0}_MALZEME_BIRIMI AS MB ON FS.BIRIM_ID = MB.ID
                                                                        LEFT OUTER JOIN LANRERO_{0}_KATEGORI AS TEDARIKCI ON MZ.TEDARIKCI_ID = TEDARIKCI.ID
                                                                        LEFT OUTER JOIN LANRERO_{0}_KATEGORI AS MENSEI ON MZ.MENSEI_ID = MENSEI.ID
                                                                        LEFT OUTER JOIN LANRERO_{0}_KATEGORI AS SEKIL ON MZ.SEKIL_ID = SEKIL.ID WHERE FS.BASLIK_ID = {1}",
                                                                        clsGenel.User.firmaBilgileri.FirmaKodu, ID),
                                                                        System.Data.CommandType.Text, 60, out MyConnect.Instance.exp).Rows)
            {
                // YuklenenMiktar starts at the full Miktar and is lowered by the invoice step
                // below. CikisAdet is read from column 11, the same column as MusteriStokKodu.
                // CikilacakLotAdedi and adetHafiza both come from column 22. SatirKuru copies the
                // header's KurOran. Gui is a new GUID on every load, so it differs between two
                // calls for the same order.
                sip.Satirlar.Add(new clsSiparisSatirS()
                {
                    ID = item[0]._ToIntegerR(),
                    ItemID = item[1]._ToIntegerR(),
                    BirimID = item[2]._ToIntegerR(),
                    Birim = item[3]._ToString(),
                    Kodu = item[4]._ToString(),
                    Aciklamasi = item[5]._ToString(),
                    Miktar = item[6]._ToDoubleR(),
                    YuklenenMiktar = item[6]._ToDoubleR(),
                    Fiyat = item[7]._ToDoubleR(),
                    IndirimCesidi = item[8]._ToBooleanR(),
                    Indirim = item[9]._ToDoubleR(),
                    KdvOran = item[10]._ToDoubleR(),
                    MusteriStokKodu = item[11]._ToString(),
                    CikisAdet =item[11]._ToIntegerR(),
                    TeslimTarihi = item[12]._ToDateTimeR(),
                    Kalite = item[13]._ToString(),
                    UreticiKodu = item[14]._ToString(),
                    SatirNo = item[15]._ToIntegerR(),
                    Tedarikci = item[16]._ToString(),
                    Mensei = item[17]._ToString(),
                    Sekil = item[18]._ToString(),
                    Yuzey = item[19]._ToString(),
                    EnEt = item[20]._ToDoubleR(),
                    CapKalinlik = item[21]._ToDoubleR(),
                    CikilacakLotAdedi = item[22]._ToIntegerR(),
                    adetHafiza = item[22]._ToIntegerR(),
                    SeriLot = item[23]._ToBooleanR(),
                    IlaveNot = item[24]._ToString(),
                    TamBoy = item[25]._ToBooleanR(),
                    Arizalimi = false,
                    visi = true,
                    Ozellik = "",
                    SatirKuru = sip.KurOran,
                    Gui = Guid.NewGuid().ToString(),
                    REFERANS_LOTLARI = new List<clsLot_>(),
                    BOYMUKESIMMI= item[26]._ToString(),
                    MUSTERIDEISLEMGORDUMU=item[27]._ToString(),
                    NAKLIYEODENDIMI=item[28]._ToString()
                });
            }

            //Siparişlerin Faturaa Yapılan Miktarı
            foreach (System.Data.DataRow item in MyConnect.Instance.ExecuteReader(clsGenel.MyConnect, $@"SELECT SIPARIS_SATIR_ID, SUM(MIKTAR) FROM LANRERO_{clsGenel.User.firmaBilgileri.FirmaKodu}_FSATIR
                                                                        WHERE SIPARIS_SATIR_ID IN ({ string.Join(",", sip.Satirlar.Select(X => X.ID))}) AND TURU NOT IN (4,8) AND ISNULL(CANCELLED, 0) = 0
                                                                        GROUP BY SIPARIS_SATIR_ID", System.Data.CommandType.Text, 60, out MyConnect.Instance.exp).Rows)
            {
                // ToList takes a copy of the matching lines before any property is changed;
                // normally one line matches each returned ID.
                foreach (var satir in sip.Satirlar.Where(x => x.ID == item[0]._ToIntegerR()).ToList())
                {
                    // Remaining quantity, never below zero. With Miktar 100, invoiced 30 gives 70
                    // and invoiced 120 gives 0. Lines with no invoice rows keep their full Miktar.
                    satir.YuklenenMiktar = (satir.Miktar - item[1]._ToDoubleR()) < 0 ? 0 : (satir.Miktar - item[1]._ToDoubleR());
                }
            }


            //LOTLARI getirir
            foreach (System.Data.DataRow item in MyConnect.Instance.ExecuteReader(clsGenel.MyConnect, $@"SELECT LR.SATIR_ID, LOT_ID, LOT_NO, LOT_BOY, LOT_KILO, CIKILACAK_BOY, 
                                                                                                              CIKILACAK_KILO, GUI,ADET  FROM LANRERO_{clsGenel.User.firmaBilgileri.FirmaKodu}_SIPARIS_S AS FS
                                                                                                              LEFT OUTER JOIN LANRERO_{clsGenel.User.firmaBilgileri.FirmaKodu}_LOT_REFERANSLARI AS LR ON FS.ID = LR.SATIR_ID
                                                                                                              WHERE FS.BASLIK_ID = {ID}", System.Data.CommandType.Text, 60, out MyConnect.Instance.exp).Rows)
            {
                foreach (var satir in sip.Satirlar.Where(x => x.ID == item[0]._ToIntegerR()).ToList())
                {
                    // The lot's ID comes from the LOT_ID column, and Gui is the stored value
                    // rather than a new one.
                    satir.REFERANS_LOTLARI.Add(new clsLot_()
                    {
                        ID =item[1]._ToIntegerR(),
                        LotNo = item[2]._ToString(),
                        LotBoy = item[3]._ToDoubleR(),
                        LotKilo = item[4]._ToDoubleR(),
                        CikilacakBoy = item[5]._ToDoubleR(),
                        CikilacakKilo = item[6]._ToDoubleR(),
                        Gui = item[7]._ToString(),
                        Adet = item[8]._ToIntegerR(),
                    });
                }
            }

            // Header, lines, remaining quantities and lots are all filled in at this point.
            return sip;
        }
    }
}
