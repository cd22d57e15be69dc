/*
 * Turns a prepared shipment model into a type-7 slip in the company-prefixed tables. FisOlustur
 * reads the source order header, inserts the slip header and takes its identity into fis.KayitID.
 * It then writes the lines in one transaction and the lot records for lot-tracked lines in a
 * second. Only when both succeed does it flag the header and update kiosk memory and reservation
 * rows. If either transaction fails, it deletes what was written, keeps the transaction's error in
 * MyConnect.Instance.exp and sets KayitID back to 0, which is how callers see the failure.
 */
using MyLibrary;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using VALSAVIO.Genel;

namespace VALSAVIO.SevkiyatSorumlusu
{
    /// <summary>
    /// Holds no instance state, so the shared Instance and any separately constructed object behave
    /// the same.
    /// </summary>
    class clsCikisIslemleri
    {
        /// <summary>
        /// Created on first read through the Lazy below and then reused for every later read.
        /// </summary>
        public static clsCikisIslemleri Instance
        {
            get
            {
                return lazy.Value;
            }
        }
        /// <summary>
        /// Lazy built with only a factory uses its default thread-safe mode, so concurrent first
        /// reads still produce a single instance.
        /// </summary>
        private static Lazy<clsCikisIslemleri> lazy = new Lazy<clsCikisIslemleri>(() => { return new clsCikisIslemleri(); });
        public clsCikisIslemleri()
        {
        }
        #region PUBLIC METODLARIM
        /// <summary>
        /// Works out the next number from the highest existing 'STI%' number of type 7. The six
        /// characters after the prefix are cast to int, incremented and padded back to six digits
        /// with zeros. For example, a maximum of STI000042 gives 42 + 1 = 43, STR pads it to '
        /// 43', and REPLACE makes STI000043. With no matching rows MAX is NULL, so the whole
        /// expression is NULL and ISNULL returns STI000001.
        /// </summary>
        internal string YeniFisNo()
        {
            return MyConnect.Instance.ExecuteScalar(clsGenel.MyConnect, string.Format("SELECT ISNULL('STI'+REPLACE(STR(CONVERT(int, SUBSTRING(MAX(FIS_NO),4,6))+1,6), SPACE(1), '0'),'STI000001') from LANRERO_{0}_FBASLIK WHERE TUR = 7 AND FIS_NO LIKE 'STI%'", clsGenel.User.firmaBilgileri.FirmaKodu)).ToString();
        }
        /// <summary>
        /// Expects fis.ID to point to an existing order header and fis.Satirlar to hold the lines
        /// to ship. On return, fis.KayitID holds the new header ID, or 0 if the header insert or
        /// either transaction failed.
        /// </summary>
        public void FisOlustur(Model.SevkiyataHazirlar fis)
        {
            // One captured moment feeds every date and time written below, so the header and its
            // lines carry matching stamps.
            DateTime zaman = DateTime.Now;
            DateTime tarih = zaman._ToDateTimeOnly();
            int saat = MyTools.Instance.SaatiSayiya(zaman.Hour, zaman.Minute);

            // Pulls the customer, category, shipment, warehouse, document, customer-order and
            // delivery-date fields plus the currency text from the order header. Column positions
            // below follow this SELECT list, so reordering it shifts every Rows[0][n] read.
            System.Data.DataTable dts = MyConnect.Instance.ExecuteReader(clsGenel.MyConnect, string.Format("select CARI_ID, KATEGORI_ID, SEVKIYAT_ID, AMBAR_ID, BELGE_NO, MUSTERI_SIPARIS_NO, TESLIM_TARIHI, KUR from LANRERO_{0}_SIPARIS_B WHERE ID = {1}", clsGenel.User.firmaBilgileri.FirmaKodu, fis.ID));
            // Rows[0] throws if the order ID matches no row, before anything is written.
            object cariID = dts.Rows[0][0]._ToIntegerR();
            object kategoriID;
            // A category of 0 or less is stored as DBNull, so the column ends up NULL rather than
            // 0.
            if (dts.Rows[0][1]._ToIntegerR() > 0)
                kategoriID = dts.Rows[0][1]._ToIntegerR();
            else
                kategoriID = DBNull.Value;
            // Same rule as the category: a non-positive shipment ID becomes NULL.
            object sevkiyatID;
            if (dts.Rows[0][2]._ToIntegerR() > 0)
                sevkiyatID = dts.Rows[0][2]._ToIntegerR();
            else
                sevkiyatID = DBNull.Value;
            object ambarID = dts.Rows[0][3]._ToIntegerR();
            // Maps the order's currency text to the stored currency code: "TL" gives 0, "EUR"
            // gives 20 and "USD" gives 1. Any other text falls back to 0.
            int kurTip = dts.Rows[0][7]._ToString() == "TL" ? 0 : dts.Rows[0][7]._ToString() == "EUR" ? 20 : dts.Rows[0][7]._ToString() == "USD" ? 1 : 0;

            // Inserts the header with type 7, fixed zeros for extras and invoice, and a fresh
            // number from YeniFisNo. The trailing SELECT SCOPE_IDENTITY() returns the new row's
            // ID. The delivery date is copied from the order, while the header date and
            // reservation stamp use the moment captured above.
            fis.KayitID = MyConnect.Instance.ExecuteScalar_Int(clsGenel.MyConnect, string.Format(@"INSERT INTO LANRERO_{0}_FBASLIK (CARI_ID, SEVKIYAT_ID, FIS_NO, BELGE_NO, ACIKLAMASI, TARIH, SAAT, AMBAR_ID1, TUR, MUSTERI_SIPARIS_NO, TESLIM_TARIHI, EKLEYEN_ID, EKLEYEN_TARIHI, EKLEYEN_SAATI, TOPLAM, EKSTRALAR_TOPLAMI, GENEL_TOPLAM, KDV_TUTAR, NET_, REZERV_TARIHI, KATEGORI_ID, FATURA_ID, KUR_ID, KUR_BILGISI, GONDERI_ZAMANI, DEPO_PERSONEL_NOTU) VALUES (@CARI_ID, @SEVKIYAT_ID, @FIS_NO, @BELGE_NO, @ACIKLAMASI, @TARIH, @SAAT, @AMBAR_ID1, 7, @MUSTERI_SIPARIS_NO, @TESLIM_TARIHI, @EKLEYEN_ID, @EKLEYEN_TARIHI, @EKLEYEN_SAATI, @TOPLAM, 0, @GENEL_TOPLAM, @KDV_TUTAR, @NET_, @REZERV_TARIHI, @KATEGORI_ID, 0, @KUR_ID, 1, GETDATE(), @DEPO_PERSONEL_NOTU); SELECT SCOPE_IDENTITY()", clsGenel.User.firmaBilgileri.FirmaKodu),
            new MyConnect.KomutArgumanlari() { Parametre = cariID, ParametreAdi = "@CARI_ID" },
            new MyConnect.KomutArgumanlari() { Parametre = sevkiyatID, ParametreAdi = "@SEVKIYAT_ID" },
            new MyConnect.KomutArgumanlari() { Parametre = YeniFisNo(), ParametreAdi = "@FIS_NO" },
            new MyConnect.KomutArgumanlari() { Parametre = dts.Rows[0][4]._ToString(), ParametreAdi = "@BELGE_NO" },
            new MyConnect.KomutArgumanlari() { Parametre = "", ParametreAdi = "@ACIKLAMASI" },
            new MyConnect.KomutArgumanlari() { Parametre = fis.PersonelAciklamasi, ParametreAdi = "@DEPO_PERSONEL_NOTU" },
            new MyConnect.KomutArgumanlari() { Parametre = tarih, ParametreAdi = "@TARIH" },
            new MyConnect.KomutArgumanlari() { Parametre = saat, ParametreAdi = "@SAAT" },
            new MyConnect.KomutArgumanlari() { Parametre = ambarID, ParametreAdi = "@AMBAR_ID1" },
            new MyConnect.KomutArgumanlari() { Parametre = dts.Rows[0][5]._ToString(), ParametreAdi = "@MUSTERI_SIPARIS_NO" },
            new MyConnect.KomutArgumanlari() { Parametre = dts.Rows[0][6]._ToDateTimeR()._ToDateTimeOnly(), ParametreAdi = "@TESLIM_TARIHI" },
            new MyConnect.KomutArgumanlari() { Parametre = clsGenel.User.ID, ParametreAdi = "@EKLEYEN_ID" },
            new MyConnect.KomutArgumanlari() { Parametre = zaman, ParametreAdi = "@EKLEYEN_TARIHI" },
            new MyConnect.KomutArgumanlari() { Parametre = saat, ParametreAdi = "@EKLEYEN_SAATI" },
            new MyConnect.KomutArgumanlari() { Parametre = fis.Toplam, ParametreAdi = "@TOPLAM" },
            new MyConnect.KomutArgumanlari() { Parametre = fis.GenelToplam, ParametreAdi = "@GENEL_TOPLAM" },
            new MyConnect.KomutArgumanlari() { Parametre = fis.KdvToplam, ParametreAdi = "@KDV_TUTAR" },
            new MyConnect.KomutArgumanlari() { Parametre = fis.Net, ParametreAdi = "@NET_" },
            new MyConnect.KomutArgumanlari() { Parametre = zaman, ParametreAdi = "@REZERV_TARIHI" },
            new MyConnect.KomutArgumanlari() { Parametre = kategoriID, ParametreAdi = "@KATEGORI_ID" },
            new MyConnect.KomutArgumanlari() { Parametre = kurTip, ParametreAdi = "@KUR_ID" });
            // A zero ID means the header was not created, so no lines are written and KayitID
            // stays 0.
            if (fis.KayitID == 0)
                return;

            List<MyConnect.TransacsionArgumanlari> transList = new List<MyConnect.TransacsionArgumanlari>();
            // Line numbers start at 1 and follow the order of fis.Satirlar.
            int satirNo = 1;
            foreach (Model.HazirdaBekleyenler satir in fis.Satirlar)
            {
                List<MyConnect.KomutArgumanlari> komut = new List<MyConnect.KomutArgumanlari>();

                komut.Add(new MyConnect.KomutArgumanlari() { Parametre = fis.KayitID, ParametreAdi = "@BASLIK_ID" });
                komut.Add(new MyConnect.KomutArgumanlari() { Parametre = satir.SatirID, ParametreAdi = "@SIPARIS_SATIR_ID" });
                komut.Add(new MyConnect.KomutArgumanlari() { Parametre = satir.SiparisID, ParametreAdi = "@SIPARIS_BASLIK_ID" });
                // The per-line Gui is stored so each inserted line can be found again later
                // without knowing its identity value.
                komut.Add(new MyConnect.KomutArgumanlari() { Parametre = satir.Gui, ParametreAdi = "@GUI_ID" });
                komut.Add(new MyConnect.KomutArgumanlari() { Parametre = ambarID, ParametreAdi = "@AMBAR_ID" });
                komut.Add(new MyConnect.KomutArgumanlari() { Parametre = satir.Kilo, ParametreAdi = "@MIKTAR" });
                komut.Add(new MyConnect.KomutArgumanlari() { Parametre = tarih, ParametreAdi = "@TESLIM_TARIHI" });
                // Post-increment writes the current number and then advances it, giving 1, 2, 3
                // for three lines.
                komut.Add(new MyConnect.KomutArgumanlari() { Parametre = satirNo++, ParametreAdi = "@SATIR_NO" });
                komut.Add(new MyConnect.KomutArgumanlari() { Parametre = tarih, ParametreAdi = "@REZERV_TARIHI" });
                komut.Add(new MyConnect.KomutArgumanlari() { Parametre = satir.UrunID, ParametreAdi = "@ITEM_ID" });
                komut.Add(new MyConnect.KomutArgumanlari() { Parametre = satir.BirimID, ParametreAdi = "@BIRIM_ID" });
                komut.Add(new MyConnect.KomutArgumanlari() { Parametre = satir.BirimFiyat, ParametreAdi = "@BIRIM_FIYAT" });
                komut.Add(new MyConnect.KomutArgumanlari() { Parametre = satir.IndirimTuru, ParametreAdi = "@INDIRIM_TURU" });
                komut.Add(new MyConnect.KomutArgumanlari() { Parametre = satir.Indirim, ParametreAdi = "@INDIRIM" });
                komut.Add(new MyConnect.KomutArgumanlari() { Parametre = satir.KdvOran, ParametreAdi = "@KDV_ORAN" });
                komut.Add(new MyConnect.KomutArgumanlari() { Parametre = satir.KdvTutar, ParametreAdi = "@KDV_TUTAR" });
                komut.Add(new MyConnect.KomutArgumanlari() { Parametre = satir.Tutar, ParametreAdi = "@TUTAR" });
                komut.Add(new MyConnect.KomutArgumanlari() { Parametre = satir.MusteriStokKodu, ParametreAdi = "@MUSTERI_STOK_KODU" });
                komut.Add(new MyConnect.KomutArgumanlari() { Parametre = satir.Lot, ParametreAdi = "@SERI_LOT" });

                // Each line becomes its own parameterised INSERT of type 7, with zero loaded
                // quantity and both multipliers set to 1. All lines run together in the
                // transaction below.
                transList.Add(new MyConnect.TransacsionArgumanlari()
                {
                    KomtTipi = CommandType.Text,
                    Komut = string.Format(@"INSERT INTO LANRERO_{0}_FSATIR (BASLIK_ID, SIPARIS_SATIR_ID, TURU, ITEM_ID, BIRIM_ID, MIKTAR, YUKLENEN_MIKTAR, BIRIM_FIYAT, INDIRIM_TURU, INDIRIM, KDV_ORAN, KDV_TUTAR, TUTAR, MUSTERI_STOK_KODU, TESLIM_TARIHI, AMBAR_ID, SERI_LOT, SATIR_NO, REZERV_TARIHI, SIPARIS_BASLIK_ID, ADET_GRAMI, LOT_NO, SATIR_REFERANSI, CARPAN1, CARPAN2, GUI_ID) VALUES (@BASLIK_ID, @SIPARIS_SATIR_ID, 7, @ITEM_ID, @BIRIM_ID, @MIKTAR, 0, @BIRIM_FIYAT, @INDIRIM_TURU, @INDIRIM, @KDV_ORAN, @KDV_TUTAR, @TUTAR, @MUSTERI_STOK_KODU, @TESLIM_TARIHI, @AMBAR_ID, @SERI_LOT, @SATIR_NO, @REZERV_TARIHI, @SIPARIS_BASLIK_ID, 0, '', '', 1, 1, @GUI_ID)", clsGenel.User.firmaBilgileri.FirmaKodu),
                    KomutArgumanDizisi = komut.ToArray()
                });
                komut=null;
            }
            // All line inserts succeed or fail together. On failure, the wrapper leaves the error
            // in MyConnect.Instance.exp.
            if(MyConnect.Instance.ExecuteNonQuery_WithTransaction(clsGenel.MyConnect, ref MyConnect.Instance.exp, transList.ToArray()))
            {
                transList = null;
                transList = new List<MyConnect.TransacsionArgumanlari>();
                // Only lines whose Lot flag is true get a lot record.
                foreach (Model.HazirdaBekleyenler satir in fis.Satirlar.Where(x => x.Lot).ToList())
                {
                    // Finds the just-inserted line's ID by header and Gui, because the batch
                    // insert returned no identities.
                    int satirID = MyConnect.Instance.ExecuteScalar_Int(clsGenel.MyConnect, string.Format("SELECT ID FROM LANRERO_{0}_FSATIR WHERE BASLIK_ID = {1} AND GUI_ID = @GUI_ID", clsGenel.User.firmaBilgileri.FirmaKodu, fis.KayitID), new MyConnect.KomutArgumanlari() { Parametre = satir.Gui, ParametreAdi = "@GUI_ID" });
                    List<MyConnect.KomutArgumanlari> serilot = new List<MyConnect.KomutArgumanlari>();

                    serilot.Add(new MyConnect.KomutArgumanlari { Parametre = satirID, ParametreAdi = "@SATIR_ID" });
                    serilot.Add(new MyConnect.KomutArgumanlari { Parametre = satir.UrunID, ParametreAdi = "@ITEM_ID" });
                    serilot.Add(new MyConnect.KomutArgumanlari { Parametre = satir.BirimID, ParametreAdi = "@BIRIM_ID" });
                    serilot.Add(new MyConnect.KomutArgumanlari { Parametre = satir.Kilo, ParametreAdi = "@MIKTAR" });
                    serilot.Add(new MyConnect.KomutArgumanlari() { Parametre = satir.LotNo, ParametreAdi = "@LOT_NO" });
                    serilot.Add(new MyConnect.KomutArgumanlari() { Parametre = ambarID, ParametreAdi = "@AMBAR_ID" });
                    serilot.Add(new MyConnect.KomutArgumanlari() { Parametre = satir.Boy, ParametreAdi = "@BOY" });
                    serilot.Add(new MyConnect.KomutArgumanlari() { Parametre = satir.Adet, ParametreAdi = "@ADET" });

                    // Lot records use type 7, the line's quantity and the slip's warehouse, with
                    // the expiry set to the insert time and direction G_C = 1.
                    transList.Add(new MyConnect.TransacsionArgumanlari()
                    {
                        KomtTipi = CommandType.Text,
                        KomutArgumanDizisi = serilot.ToArray(),
                        Komut = string.Format(@"INSERT INTO LANRERO_{0}_SERILOT (TURU, SATIR_ID, ITEM_ID, BIRIM_ID, MIKTAR, LOT_NO, ACIKLAMA, SKT, BARKOD_NO, AMBAR_ID, BOY, EN_ET, CAP_KALINLIK, TAH_MIKTAR, REEL_MIKTAR, G_C,ADET) VALUES (7, @SATIR_ID, @ITEM_ID, @BIRIM_ID, @MIKTAR, @LOT_NO, '', GETDATE(), '', @AMBAR_ID, @BOY, 0, 0, 0, 0, 1, @ADET)", clsGenel.User.firmaBilgileri.FirmaKodu)
                    });
                }

                // The lot inserts run in their own transaction, separate from the already
                // committed lines.
                if (MyConnect.Instance.ExecuteNonQuery_WithTransaction(clsGenel.MyConnect, ref MyConnect.Instance.exp, transList.ToArray()))
                {
                    transList = null;
                    // The header is flagged for transfer only after both transactions succeed.
                    MyConnect.Instance.ExecuteNonQuery(clsGenel.MyConnect, string.Format("UPDATE LANRERO_{0}_FBASLIK SET AKTARILSIN = 1 WHERE ID = {1}", clsGenel.User.firmaBilgileri.FirmaKodu, fis.KayitID));
                    // These per-line updates run one by one outside any transaction. Each kiosk
                    // memory entry is set to state 2, and the shipped Kilo is subtracted from the
                    // reservation row whose ID is the line's SatirID.
                    foreach (Model.HazirdaBekleyenler satir in fis.Satirlar)
                    {
                        //HAZIRA AKTARILDI OLARAK İŞARETLE
                        MyConnect.Instance.ExecuteNonQuery(clsGenel.MyConnect, string.Format("UPDATE LANRERO_{0}_KIOKS_HAFIZA SET HaziraAl = 2 WHERE ID = {1}", clsGenel.User.firmaBilgileri.FirmaKodu, satir.HafizaID));
                        //SATIR MİKTARINI REZERV TAKİBİNDE GÜNCELLE
                        MyConnect.Instance.ExecuteNonQuery(clsGenel.MyConnect, string.Format("UPDATE LANRERO_{0}_REZERV_TAKIBI SET MIKTAR = MIKTAR - @MKT WHERE ID = {1}", clsGenel.User.firmaBilgileri.FirmaKodu, satir.SatirID), new MyConnect.KomutArgumanlari() { Parametre = satir.Kilo, ParametreAdi = "@MKT" });
                    }
                }
                else
                {
                    // The error is captured first and restored after the cleanup deletes. That way
                    // exp still reports the failed lot transaction, not anything the deletes may
                    // leave.
                    Exception exp = MyConnect.Instance.exp;
                    // Removes extras, lines and header in child-to-parent order, so the committed
                    // lines go too and no partial slip remains.
                    MyConnect.Instance.ExecuteNonQuery(clsGenel.MyConnect, string.Format("DELETE FROM LANRERO_{0}_EKSTRALAR WHERE FIS_ID = {1}", clsGenel.User.firmaBilgileri.FirmaKodu, fis.KayitID));
                    MyConnect.Instance.ExecuteNonQuery(clsGenel.MyConnect, string.Format("DELETE FROM LANRERO_{0}_FSATIR WHERE BASLIK_ID = {1}", clsGenel.User.firmaBilgileri.FirmaKodu, fis.KayitID));
                    MyConnect.Instance.ExecuteNonQuery(clsGenel.MyConnect, string.Format("DELETE FROM LANRERO_{0}_FBASLIK WHERE ID = {1}", clsGenel.User.firmaBilgileri.FirmaKodu, fis.KayitID));
                    MyConnect.Instance.exp = exp;
                    fis.KayitID = 0;
                }
            }
            else
            {
                // The line transaction failed here, so the cleanup only needs to remove any lines
                // under this header and the header itself. The original error is again preserved
                // across the deletes.
                Exception exp = MyConnect.Instance.exp;
                MyConnect.Instance.ExecuteNonQuery(clsGenel.MyConnect, string.Format("DELETE FROM LANRERO_{0}_FSATIR WHERE BASLIK_ID = {1}", clsGenel.User.firmaBilgileri.FirmaKodu, fis.KayitID));
                MyConnect.Instance.ExecuteNonQuery(clsGenel.MyConnect, string.Format("DELETE FROM LANRERO_{0}_FBASLIK WHERE ID = {1}", clsGenel.User.firmaBilgileri.FirmaKodu, fis.KayitID));
                MyConnect.Instance.exp= exp;
                // Resetting to 0 tells the caller the slip was not created, matching the early
                // return above.
                fis.KayitID = 0;
            }
        }
        #endregion
    }
}
