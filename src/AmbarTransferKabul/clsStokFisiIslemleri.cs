/*
 * Saves and reads stock slips kept in per-company tables whose names embed the logged-in user's
 * company code: the header in FBASLIK, lines in FSATIR and serial/lot entries in SERILOT. FisEkle
 * inserts the header first to get its identity, writes the filtered lines in one transaction, then
 * looks up each stored line by its GUID and writes that line's lot rows in a second transaction.
 * If either transaction fails after the header exists, FisEkle deletes what it wrote and returns
 * 0. YeniFisNo proposes the next SAI slip number, and FisBaslikGetir loads one header back without
 * its lines. Database work goes through the MyConnect singleton, whose exp field carries the last
 * error out to the caller.
 */
using MyLibrary;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using VALSAVIO.Genel;
using VALSAVIO.MalKabulYonetimi;
using FisTipi = VALSAVIO.MalSevkiyatYonetimi.FisTipi;

namespace VALSAVIO.AmbarTransferKabul
{
    /// <summary>
    /// Stateless helper reached through Instance; every method reads the company code from
    /// clsGenel.User at call time, so the table names follow whichever user is logged in when the
    /// call runs.
    /// </summary>
    public class clsStokFisiIslemleri
    {
        /// <summary>
        /// Lazy&lt;T&gt; with its default thread-safety mode runs the factory once, on the first
        /// read of Instance, even if several threads read it at the same moment.
        /// </summary>
        static Lazy<clsStokFisiIslemleri> lazy = new Lazy<clsStokFisiIslemleri>(() => new clsStokFisiIslemleri());
        public static clsStokFisiIslemleri Instance { get { return lazy.Value; } }

        /// <summary>
        /// Returns the next slip number by looking only at type-3 headers whose number starts with
        /// SAI, so numbers on other slip types do not affect the sequence.
        /// </summary>
        internal string YeniFisNo()
        {
            // The SQL takes six characters from position 4 of the highest FIS_NO, adds one,
            // left-pads the result to six characters and swaps the pad spaces for zeros. For
            // example, SAI000041 gives 41, then 42, then '    42', then SAI000042. With no
            // matching rows MAX is NULL, which makes the whole expression NULL, so ISNULL returns
            // SAI000001.
            return MyConnect.Instance.ExecuteScalar(clsGenel.MyConnect, string.Format("SELECT ISNULL('SAI'+REPLACE(STR(CONVERT(int, SUBSTRING(MAX(FIS_NO),4,6))+1,6), SPACE(1), '0'),'SAI000001') from LANRERO_{0}_FBASLIK WHERE TUR = 3 AND FIS_NO LIKE 'SAI%'", clsGenel.User.firmaBilgileri.FirmaKodu)).ToString();
        }

        /// <summary>
        /// Saves gelen as a new slip and returns its new header ID, or 0 on failure. It also sets
        /// gelen.ID, and a GUID on any kept line that lacks one, so the caller's object changes
        /// even when the save fails.
        /// </summary>
        internal int FisEkle(clsFisB gelen)
        {
            object CARI_ID;
            // Any ID that is zero or negative is stored as NULL rather than as a number. The same
            // rule applies to the next four IDs.
            if (gelen.CARI_ID > 0)
                CARI_ID = gelen.CARI_ID;
            else
                CARI_ID = DBNull.Value;

            object PROJE_ID;
            if (gelen.PROJE_ID > 0)
                PROJE_ID = gelen.PROJE_ID;
            else
                PROJE_ID = DBNull.Value;

            object SEVKIYAT_ID;
            if (gelen.SEVKIYAT_ID > 0)
                SEVKIYAT_ID = gelen.SEVKIYAT_ID;
            else
                SEVKIYAT_ID = DBNull.Value;
            object AMBAR_ID2;
            if (gelen.AMBAR_ID2 > 0)
                AMBAR_ID2 = gelen.AMBAR_ID2;
            else
                AMBAR_ID2 = DBNull.Value;
            object URETIM_ID;
            if (gelen.UretimID > 0)
                URETIM_ID = gelen.UretimID;
            else
                URETIM_ID = DBNull.Value;

            // DateTime.MinValue stands for "no reservation date" and becomes NULL. The same value
            // is also copied onto every line below.
            object REZERV_TARIHI;
            if (gelen.RezervTarihi == DateTime.MinValue)
                REZERV_TARIHI = DBNull.Value;
            else
                REZERV_TARIHI = gelen.RezervTarihi;

            // SELECT SCOPE_IDENTITY() in the same batch returns the identity of the row this
            // INSERT created. PROJE_ID is written to the KATEGORI_ID column, and FisBaslikGetir
            // reads it back from there. FATURA_ID, KUR_ID and the totals are passed as they are,
            // with no zero-to-NULL conversion.
            gelen.ID = MyConnect.Instance.ExecuteScalar_Int(clsGenel.MyConnect, "INSERT INTO LANRERO_" + clsGenel.User.firmaBilgileri.FirmaKodu + "_FBASLIK (CARI_ID, SEVKIYAT_ID, FIS_NO, BELGE_NO, ACIKLAMASI, TARIH, SAAT, AMBAR_ID1, AMBAR_ID2, TUR, MUSTERI_SIPARIS_NO, TESLIM_TARIHI, EKLEYEN_ID, EKLEYEN_TARIHI, EKLEYEN_SAATI, TOPLAM, EKSTRALAR_TOPLAMI, GENEL_TOPLAM, KDV_TUTAR, NET_, URETIM_ID, REZERV_TARIHI, KATEGORI_ID, FATURA_ID, KUR_ID, KUR_BILGISI) VALUES (@CARI_ID, @SEVKIYAT_ID, @FIS_NO, @BELGE_NO, @ACIKLAMASI, @TARIH, @SAAT, @AMBAR_ID1, @AMBAR_ID2, @TUR, @MUSTERI_SIPARIS_NO, @TESLIM_TARIHI, @EKLEYEN_ID, @EKLEYEN_TARIHI, @EKLEYEN_SAATI, @TOPLAM, @EKSTRALAR_TOPLAMI, @GENEL_TOPLAM, @KDV_TUTAR, @NET_, @URETIM_ID, @REZERV_TARIHI, @KATEGORI_ID, @FATURA_ID, @KUR_ID, @KUR_BILGISI); SELECT SCOPE_IDENTITY()", CommandType.Text, 60, out MyConnect.Instance.exp,
                                                    new MyConnect.KomutArgumanlari() { Parametre = CARI_ID, ParametreAdi = "@CARI_ID" },
                                                    new MyConnect.KomutArgumanlari() { Parametre = SEVKIYAT_ID, ParametreAdi = "@SEVKIYAT_ID" },
                                                    new MyConnect.KomutArgumanlari() { Parametre = gelen.FIS_NO, ParametreAdi = "@FIS_NO" },
                                                    new MyConnect.KomutArgumanlari() { Parametre = gelen.BELGE_NO, ParametreAdi = "@BELGE_NO" },
                                                    new MyConnect.KomutArgumanlari() { Parametre = gelen.ACIKLAMASI, ParametreAdi = "@ACIKLAMASI" },
                                                    new MyConnect.KomutArgumanlari() { Parametre = gelen.TARIH, ParametreAdi = "@TARIH" },
                                                    new MyConnect.KomutArgumanlari() { Parametre = gelen.SAAT, ParametreAdi = "@SAAT" },
                                                    new MyConnect.KomutArgumanlari() { Parametre = gelen.AMBAR_ID1, ParametreAdi = "@AMBAR_ID1" },
                                                    new MyConnect.KomutArgumanlari() { Parametre = AMBAR_ID2, ParametreAdi = "@AMBAR_ID2" },
                                                    new MyConnect.KomutArgumanlari() { Parametre = gelen.TUR, ParametreAdi = "@TUR" },
                                                    new MyConnect.KomutArgumanlari() { Parametre = gelen.MUSTERI_SIPARIS_NO, ParametreAdi = "@MUSTERI_SIPARIS_NO" },
                                                    new MyConnect.KomutArgumanlari() { Parametre = gelen.TESLIM_TARIHI, ParametreAdi = "@TESLIM_TARIHI" },
                                                    new MyConnect.KomutArgumanlari() { Parametre = gelen.EKLEYEN_ID, ParametreAdi = "@EKLEYEN_ID" },
                                                    new MyConnect.KomutArgumanlari() { Parametre = gelen.EKLEYEN_TARIHI, ParametreAdi = "@EKLEYEN_TARIHI" },
                                                    new MyConnect.KomutArgumanlari() { Parametre = gelen.EKLEYEN_SAATI, ParametreAdi = "@EKLEYEN_SAATI" },
                                                    new MyConnect.KomutArgumanlari() { Parametre = gelen.Toplam, ParametreAdi = "@TOPLAM" },
                                                    new MyConnect.KomutArgumanlari() { Parametre = gelen.EkstralarToplam, ParametreAdi = "@EKSTRALAR_TOPLAMI" },
                                                    new MyConnect.KomutArgumanlari() { Parametre = gelen.GenelToplam, ParametreAdi = "@GENEL_TOPLAM" },
                                                    new MyConnect.KomutArgumanlari() { Parametre = gelen.KdvToplam, ParametreAdi = "@KDV_TUTAR" },
                                                    new MyConnect.KomutArgumanlari() { Parametre = gelen.Net, ParametreAdi = "@NET_" },
                                                    new MyConnect.KomutArgumanlari() { Parametre = URETIM_ID, ParametreAdi = "@URETIM_ID" },
                                                    new MyConnect.KomutArgumanlari() { Parametre = REZERV_TARIHI, ParametreAdi = "@REZERV_TARIHI" },
                                                    new MyConnect.KomutArgumanlari() { Parametre = PROJE_ID, ParametreAdi = "@KATEGORI_ID" },
                                                    new MyConnect.KomutArgumanlari() { Parametre = gelen.FaturaID, ParametreAdi = "@FATURA_ID" },
                                                    new MyConnect.KomutArgumanlari() { Parametre = gelen.KurID, ParametreAdi = "@KUR_ID" },
                                                    new MyConnect.KomutArgumanlari() { Parametre = gelen.KurDegeri, ParametreAdi = "@KUR_BILGISI" });

            // A result of 0 means the header was not stored. Nothing else has been written at this
            // point, so the method stops with nothing to clean up.
            if (gelen.ID == 0) return 0;

            // All line INSERTs are collected here first and run together in one transaction after
            // the loop.
            List<MyConnect.TransacsionArgumanlari> Komutlar = new List<MyConnect.TransacsionArgumanlari>();
            object TeslimTarihi;
            List<MyConnect.KomutArgumanlari> Argumanlar;
            // Only lines with an item, visi set and a quantity above zero are saved; other lines
            // are left out without notice. The lot loop further down repeats this filter exactly.
            foreach (var item in gelen.Satirlar.Where(x => x.ItemID != 0 && x.visi && x.Miktar > 0).ToList())
            {

                // Per-line delivery date uses the same convention as the header dates: MinValue is
                // stored as NULL.
                if (item.TeslimTarihi == DateTime.MinValue)
                    TeslimTarihi = DBNull.Value;
                else
                    TeslimTarihi = item.TeslimTarihi;

                Argumanlar = new List<MyConnect.KomutArgumanlari>();
                Argumanlar.Add(new MyConnect.KomutArgumanlari() { Parametre = gelen.ID, ParametreAdi = "@BASLIK_ID" });
                // Each zero link ID below becomes NULL, so an unlinked line stores no reference to
                // an order, consignment, waybill or reservation row.
                if (item.SIPARIS_SATIR_ID == 0)
                    Argumanlar.Add(new MyConnect.KomutArgumanlari() { Parametre = DBNull.Value, ParametreAdi = "@SIPARIS_SATIR_ID" });
                else
                    Argumanlar.Add(new MyConnect.KomutArgumanlari() { Parametre = item.SIPARIS_SATIR_ID, ParametreAdi = "@SIPARIS_SATIR_ID" });
                // For UretimTuketim (1819) the order header ID is not stored as a link, because that
                // value is written to TURU instead.
                if (item.SIPARIS_BASLIK_ID == 0 || gelen.TUR == (int)FisTipi.UretimTuketim)
                    Argumanlar.Add(new MyConnect.KomutArgumanlari() { Parametre = DBNull.Value, ParametreAdi = "@SIPARIS_BASLIK_ID" });
                else
                    Argumanlar.Add(new MyConnect.KomutArgumanlari() { Parametre = item.SIPARIS_BASLIK_ID, ParametreAdi = "@SIPARIS_BASLIK_ID" });
                if (item.KonsinyeS_ID == 0)
                    Argumanlar.Add(new MyConnect.KomutArgumanlari() { Parametre = DBNull.Value, ParametreAdi = "@KONSINYE_SATIR_ID" });
                else
                    Argumanlar.Add(new MyConnect.KomutArgumanlari() { Parametre = item.KonsinyeS_ID, ParametreAdi = "@KONSINYE_SATIR_ID" });
                if (item.KonsinyeB_ID == 0)
                    Argumanlar.Add(new MyConnect.KomutArgumanlari() { Parametre = DBNull.Value, ParametreAdi = "@KONSINYE_BASLIK_ID" });
                else
                    Argumanlar.Add(new MyConnect.KomutArgumanlari() { Parametre = item.KonsinyeB_ID, ParametreAdi = "@KONSINYE_BASLIK_ID" });
                // An AmbarTransfer slip stores its lines as type KonsinyeCikis, and
                // TeklifSiparisTransferFormu lines take their type from SIPARIS_BASLIK_ID. Every
                // other slip copies its own TUR.
                if (gelen.TUR == (int)FisTipi.AmbarTransfer)
                    Argumanlar.Add(new MyConnect.KomutArgumanlari() { Parametre = (int)FisTipi.KonsinyeCikis, ParametreAdi = "@TURU" });
                else if (gelen.TUR == (int)FisTipi.TeklifSiparisTransferFormu)
                    Argumanlar.Add(new MyConnect.KomutArgumanlari() { Parametre = item.SIPARIS_BASLIK_ID, ParametreAdi = "@TURU" });
                else
                    Argumanlar.Add(new MyConnect.KomutArgumanlari() { Parametre = gelen.TUR, ParametreAdi = "@TURU" });

                if (item.IrsaliyeS_ID == 0)
                    Argumanlar.Add(new MyConnect.KomutArgumanlari() { Parametre = DBNull.Value, ParametreAdi = "@IRSALIYE_SATIR_ID" });
                else
                    Argumanlar.Add(new MyConnect.KomutArgumanlari() { Parametre = item.IrsaliyeS_ID, ParametreAdi = "@IRSALIYE_SATIR_ID" });
                if (item.IrsaliyeB_ID == 0)
                    Argumanlar.Add(new MyConnect.KomutArgumanlari() { Parametre = DBNull.Value, ParametreAdi = "@IRSALIYE_BASLIK_ID" });
                else
                    Argumanlar.Add(new MyConnect.KomutArgumanlari() { Parametre = item.IrsaliyeB_ID, ParametreAdi = "@IRSALIYE_BASLIK_ID" });
                if (item.RezervS_ID == 0)
                    Argumanlar.Add(new MyConnect.KomutArgumanlari() { Parametre = DBNull.Value, ParametreAdi = "@REZERV_SATIR_ID" });
                else
                    Argumanlar.Add(new MyConnect.KomutArgumanlari() { Parametre = item.RezervS_ID, ParametreAdi = "@REZERV_SATIR_ID" });
                if (item.RezervB_ID == 0)
                    Argumanlar.Add(new MyConnect.KomutArgumanlari() { Parametre = DBNull.Value, ParametreAdi = "@REZERV_BASLIK_ID" });
                else
                    Argumanlar.Add(new MyConnect.KomutArgumanlari() { Parametre = item.RezervB_ID, ParametreAdi = "@REZERV_BASLIK_ID" });

                // Every line is stored in the header's AMBAR_ID1 warehouse; the line object has no
                // warehouse of its own in this insert.
                Argumanlar.Add(new MyConnect.KomutArgumanlari() { Parametre = item.ItemID, ParametreAdi = "@ITEM_ID" });
                Argumanlar.Add(new MyConnect.KomutArgumanlari() { Parametre = gelen.AMBAR_ID1, ParametreAdi = "@AMBAR_ID" });
                Argumanlar.Add(new MyConnect.KomutArgumanlari() { Parametre = item.BirimID, ParametreAdi = "@BIRIM_ID" });
                Argumanlar.Add(new MyConnect.KomutArgumanlari() { Parametre = item.Miktar, ParametreAdi = "@MIKTAR" });
                // YUKLENEN_MIKTAR, ADET_GRAMI, LOT_NO and SATIR_REFERANSI always start as 0 or an
                // empty string on a new line, whatever the line object holds.
                Argumanlar.Add(new MyConnect.KomutArgumanlari() { Parametre = 0, ParametreAdi = "@YUKLENEN_MIKTAR" });
                Argumanlar.Add(new MyConnect.KomutArgumanlari() { Parametre = item.Fiyat, ParametreAdi = "@BIRIM_FIYAT" });
                Argumanlar.Add(new MyConnect.KomutArgumanlari() { Parametre = item.IndirimCesidi, ParametreAdi = "@INDIRIM_TURU" });
                Argumanlar.Add(new MyConnect.KomutArgumanlari() { Parametre = item.KdvOran, ParametreAdi = "@KDV_ORAN" });
                Argumanlar.Add(new MyConnect.KomutArgumanlari() { Parametre = item.KdvTutar, ParametreAdi = "@KDV_TUTAR" });
                Argumanlar.Add(new MyConnect.KomutArgumanlari() { Parametre = item.Tutar, ParametreAdi = "@TUTAR" });
                Argumanlar.Add(new MyConnect.KomutArgumanlari() { Parametre = item.MusteriStokKodu, ParametreAdi = "@MUSTERI_STOK_KODU" });
                Argumanlar.Add(new MyConnect.KomutArgumanlari() { Parametre = TeslimTarihi, ParametreAdi = "@TESLIM_TARIHI" });
                Argumanlar.Add(new MyConnect.KomutArgumanlari() { Parametre = item.SeriLot, ParametreAdi = "@SERI_LOT" });
                Argumanlar.Add(new MyConnect.KomutArgumanlari() { Parametre = item.SATIR_NO, ParametreAdi = "@SATIR_NO" });
                Argumanlar.Add(new MyConnect.KomutArgumanlari() { Parametre = REZERV_TARIHI, ParametreAdi = "@REZERV_TARIHI" });
                Argumanlar.Add(new MyConnect.KomutArgumanlari() { Parametre = 0, ParametreAdi = "@ADET_GRAMI" });
                Argumanlar.Add(new MyConnect.KomutArgumanlari() { Parametre = "", ParametreAdi = "@LOT_NO" });
                Argumanlar.Add(new MyConnect.KomutArgumanlari() { Parametre = item.Indirim, ParametreAdi = "@INDIRIM" });
                Argumanlar.Add(new MyConnect.KomutArgumanlari() { Parametre = "", ParametreAdi = "@SATIR_REFERANSI" });
                Argumanlar.Add(new MyConnect.KomutArgumanlari() { Parametre = item.Carpan1, ParametreAdi = "@CARPAN1" });
                Argumanlar.Add(new MyConnect.KomutArgumanlari() { Parametre = item.Carpan2, ParametreAdi = "@CARPAN2" });
                // The GUID is written back onto the line object, not just passed as a parameter.
                // The lot loop below finds this row by matching GUI_ID against the same object's
                // Guid_, so the lookup depends on this assignment.
                if (item.Guid_ == null) item.Guid_ = MyExtension._ToString(Guid.NewGuid());
                Argumanlar.Add(new MyConnect.KomutArgumanlari() { Parametre = item.Guid_, ParametreAdi = "@GUI_ID" });
                Komutlar.Add(new MyConnect.TransacsionArgumanlari()
                {
                    KomtTipi = CommandType.Text,
                    Komut = "INSERT INTO LANRERO_" + clsGenel.User.firmaBilgileri.FirmaKodu + "_FSATIR (BASLIK_ID, SIPARIS_SATIR_ID, TURU, ITEM_ID, BIRIM_ID, MIKTAR, YUKLENEN_MIKTAR, BIRIM_FIYAT, INDIRIM_TURU, INDIRIM, KDV_ORAN, KDV_TUTAR, TUTAR, MUSTERI_STOK_KODU, TESLIM_TARIHI, AMBAR_ID, SERI_LOT, SATIR_NO, KONSINYE_SATIR_ID, KONSINYE_BASLIK_ID, REZERV_TARIHI, SIPARIS_BASLIK_ID, IRSALIYE_SATIR_ID, IRSALIYE_BASLIK_ID, REZERV_SATIR_ID, REZERV_BASLIK_ID, ADET_GRAMI, LOT_NO, SATIR_REFERANSI, CARPAN1, CARPAN2, GUI_ID) VALUES (@BASLIK_ID, @SIPARIS_SATIR_ID, @TURU, @ITEM_ID, @BIRIM_ID, @MIKTAR, @YUKLENEN_MIKTAR, @BIRIM_FIYAT, @INDIRIM_TURU, @INDIRIM, @KDV_ORAN, @KDV_TUTAR, @TUTAR, @MUSTERI_STOK_KODU, @TESLIM_TARIHI, @AMBAR_ID, @SERI_LOT, @SATIR_NO, @KONSINYE_SATIR_ID, @KONSINYE_BASLIK_ID, @REZERV_TARIHI, @SIPARIS_BASLIK_ID, @IRSALIYE_SATIR_ID, @IRSALIYE_BASLIK_ID, @REZERV_SATIR_ID, @REZERV_BASLIK_ID, @ADET_GRAMI, @LOT_NO, @SATIR_REFERANSI, @CARPAN1, @CARPAN2, @GUI_ID)",
                    KomutArgumanDizisi = Argumanlar.ToArray()
                });

                Argumanlar = null;
            }

            // The first transaction holds every line INSERT, so either all kept lines are stored
            // or none are.
            if (MyConnect.Instance.ExecuteNonQuery_WithTransaction(clsGenel.MyConnect, ref MyConnect.Instance.exp, Komutlar.ToArray()))
            {
                bool GC;
                // G_C is false for the slip types listed here and true for every other TUR. For
                // example, TUR 3 gives false and TUR 4 gives true. This flag is written only to
                // the SERILOT rows.
                if (gelen.TUR == 1 || gelen.TUR == 2 || gelen.TUR == 3 || gelen.TUR == 9 || gelen.TUR == 19 || gelen.TUR == 20 || gelen.TUR == 23 || gelen.TUR == 24 || gelen.TUR == 26 || gelen.TUR == 29 || gelen.TUR == 30)
                    GC = false;
                else
                    GC = true;
                Komutlar = null;
                Komutlar = new List<MyConnect.TransacsionArgumanlari>();
                // Once set, this flag stays true. The loops still collect every lot command, but
                // the && below then skips the second transaction entirely.
                bool satirBulunamadi = false;
                // Lots are written only for the lines the insert above stored, with the same
                // filter, so each one finds its row ID.
                foreach (var item in gelen.Satirlar.Where(x => x.ItemID != 0 && x.visi && x.Miktar > 0 && x.SeriLotlar != null && x.SeriLotlar.Count > 0).ToList())
                {
                    // Each lot entry of a line becomes one SERILOT row. All lot rows of a line
                    // point at the same FSATIR ID, and that ID is looked up again for every entry.
                    foreach (var item1 in item.SeriLotlar)
                    {
                        // The header ID goes into the SQL text and the GUID is passed as a
                        // parameter. Because both match, a line's row is found even if another
                        // slip's line has the same GUID.
                        var ID = MyConnect.Instance.ExecuteScalar_Int(clsGenel.MyConnect, string.Format("SELECT ID FROM LANRERO_{0}_FSATIR WHERE BASLIK_ID = {1} AND GUI_ID = @GUI_ID", clsGenel.User.firmaBilgileri.FirmaKodu, gelen.ID), CommandType.Text, 60, out MyConnect.Instance.exp,
                                                            new MyConnect.KomutArgumanlari() { Parametre = MyExtension._ToString(item.Guid_), ParametreAdi = "@GUI_ID" });
                        // An ID of 0 means no row matched. The command is still queued with
                        // SATIR_ID 0, but it never runs because of the flag check below.
                        if (ID == 0) satirBulunamadi = true;

                        // Serial/lot rows are collected in Komutlar and written below in one
                        // transaction, so a failure writes none of them and deletes the slip.
                        Komutlar.Add(new MyConnect.TransacsionArgumanlari() { KomtTipi = CommandType.Text, Komut = "INSERT INTO LANRERO_" + clsGenel.User.firmaBilgileri.FirmaKodu + "_SERILOT (TURU, SATIR_ID, ITEM_ID, BIRIM_ID, MIKTAR, LOT_NO, ACIKLAMA, SKT, BARKOD_NO, AMBAR_ID, BOY, EN_ET, CAP_KALINLIK, TAH_MIKTAR, REEL_MIKTAR, G_C) VALUES (@TURU, @SATIR_ID, @ITEM_ID, @BIRIM_ID, @MIKTAR, @LOT_NO, @ACIKLAMA, GETDATE(), '', @AMBAR_ID, @BOY, @EN_ET, @CAP_KALINLIK, @TAH_MIKTAR, @REEL_MIKTAR, @G_C)", KomutArgumanDizisi = new[] {
                                                            new MyConnect.KomutArgumanlari() { Parametre = gelen.TUR, ParametreAdi = "@TURU" },
                                                            new MyConnect.KomutArgumanlari() { Parametre = ID, ParametreAdi = "@SATIR_ID" },
                                                            new MyConnect.KomutArgumanlari() { Parametre = item.ItemID, ParametreAdi = "@ITEM_ID" },
                                                            new MyConnect.KomutArgumanlari() { Parametre = item.BirimID, ParametreAdi = "@BIRIM_ID" },
                                                            new MyConnect.KomutArgumanlari() { Parametre = item1.Miktar, ParametreAdi = "@MIKTAR" },
                                                            new MyConnect.KomutArgumanlari() { Parametre = item1.LotNo, ParametreAdi = "@LOT_NO" },
                                                            new MyConnect.KomutArgumanlari() { Parametre = MyExtension._ToString(item1.Aciklama), ParametreAdi = "@ACIKLAMA" },
                                                            new MyConnect.KomutArgumanlari() { Parametre = gelen.AMBAR_ID1, ParametreAdi = "@AMBAR_ID" },
                                                            new MyConnect.KomutArgumanlari() { Parametre = item1.ReelBoy, ParametreAdi = "@BOY" },
                                                            new MyConnect.KomutArgumanlari() { Parametre = item1.En_Et, ParametreAdi = "@EN_ET" },
                                                            new MyConnect.KomutArgumanlari() { Parametre = item1.Cap_Kalinlik, ParametreAdi = "@CAP_KALINLIK" },
                                                            new MyConnect.KomutArgumanlari() { Parametre = item1.TahMiktar, ParametreAdi = "@TAH_MIKTAR" },
                                                            new MyConnect.KomutArgumanlari() { Parametre = GC, ParametreAdi = "@G_C" },
                                                            new MyConnect.KomutArgumanlari() { Parametre = item1.ReelMiktar, ParametreAdi = "@REEL_MIKTAR" } } });


                    }
                }

                // The lot inserts run in one transaction; a line whose row ID was not found counts
                // as a failure, and either way the slip is deleted.
                if (!satirBulunamadi && MyConnect.Instance.ExecuteNonQuery_WithTransaction(clsGenel.MyConnect, ref MyConnect.Instance.exp, Komutlar.ToArray()))
                {
                    Komutlar = null;

                    // This runs on its own, after both transactions have committed. Its result is
                    // not checked, so the header ID is returned even if the flag is not set.
                    MyConnect.Instance.ExecuteNonQuery(clsGenel.MyConnect, string.Format("UPDATE LANRERO_{0}_FBASLIK SET AKTARILSIN = 1 WHERE ID = {1}", clsGenel.User.firmaBilgileri.FirmaKodu, gelen.ID));
                    return gelen.ID;
                }
                else
                {
                    // exp is saved before the cleanup deletes and put back afterwards. As a
                    // result, the caller sees the error from the failed step, whatever the delete
                    // calls do to exp.
                    var exp1 = MyConnect.Instance.exp;
                    // Children are deleted before the header, so foreign keys from EKSTRALAR and
                    // FSATIR to FBASLIK are not violated. No SERILOT row was written.
                    MyConnect.Instance.ExecuteNonQuery(clsGenel.MyConnect, "DELETE FROM LANRERO_" + clsGenel.User.firmaBilgileri.FirmaKodu + "_EKSTRALAR WHERE FIS_ID = " + gelen.ID.ToString());
                    MyConnect.Instance.ExecuteNonQuery(clsGenel.MyConnect, "DELETE FROM LANRERO_" + clsGenel.User.firmaBilgileri.FirmaKodu + "_FSATIR WHERE BASLIK_ID = " + gelen.ID.ToString());
                    MyConnect.Instance.ExecuteNonQuery(clsGenel.MyConnect, "DELETE FROM LANRERO_" + clsGenel.User.firmaBilgileri.FirmaKodu + "_FBASLIK WHERE ID = " + gelen.ID.ToString());
                    MyConnect.Instance.exp = exp1;

                    return 0;
                }


            }
            else
            {
                // Here the line transaction failed, so no line or lot rows were committed. The
                // deletes remove any FSATIR rows for this header, then the header itself, in that
                // order.
                var exp1 = MyConnect.Instance.exp;
                MyConnect.Instance.ExecuteNonQuery(clsGenel.MyConnect, "DELETE FROM LANRERO_" + clsGenel.User.firmaBilgileri.FirmaKodu + "_FSATIR WHERE BASLIK_ID = " + gelen.ID.ToString());
                MyConnect.Instance.ExecuteNonQuery(clsGenel.MyConnect, "DELETE FROM LANRERO_" + clsGenel.User.firmaBilgileri.FirmaKodu + "_FBASLIK WHERE ID = " + gelen.ID.ToString());
                MyConnect.Instance.exp = exp1;

                return 0;
            }
        }

        /// <summary>
        /// Loads one slip header by ID together with its warehouses' company IDs. It returns null
        /// when no header has that ID. Satirlar is set to an empty list, so lines are not loaded
        /// here.
        /// </summary>
        internal clsFisB FisBaslikGetir(int ID)
        {
            clsFisB Baslik = null;
            // Columns are read by position, so the SELECT order must stay in step with the indexes
            // used below. The LEFT OUTER JOINs keep the header row even when a warehouse ID is
            // NULL or has no match in AMBARLAR.
            foreach (DataRow item in MyConnect.Instance.ExecuteReader(clsGenel.MyConnect, "SELECT FB.CARI_ID, FB.FIS_NO, FB.BELGE_NO, FB.ACIKLAMASI, FB.TARIH, FB.SAAT, AM1.FIRMA_ID, AM1.ID, AM2.FIRMA_ID, AM2.ID, FB.TUR, FB.MUSTERI_SIPARIS_NO, FB.TESLIM_TARIHI, FB.SEVKIYAT_ID, REZERV_TARIHI, KATEGORI_ID FROM LANRERO_" + clsGenel.User.firmaBilgileri.FirmaKodu + "_FBASLIK AS FB LEFT OUTER JOIN LANRERO_AMBARLAR AS AM1 ON FB.AMBAR_ID1 = AM1.ID LEFT OUTER JOIN LANRERO_AMBARLAR AS AM2 ON FB.AMBAR_ID2 = AM2.ID WHERE FB.ID = " + ID.ToString()).Rows)
            {
                // AMBAR_ID1 and AMBAR_ID2 come from the joined AMBARLAR rows (AM1.ID, AM2.ID), not
                // from the header columns. KATEGORI_ID maps back to PROJE_ID, matching what
                // FisEkle stores. If several rows came back, the loop would keep the last one.
                Baslik = new clsFisB()
                {
                    ID = ID,
                    CARI_ID = MyExtension._ToIntegerR(item[0]),
                    FIS_NO = MyExtension._ToString(item[1]),
                    BELGE_NO = MyExtension._ToString(item[2]),
                    ACIKLAMASI = MyExtension._ToString(item[3]),
                    TARIH = MyExtension._ToDateTimeR(item[4]),
                    SAAT = MyExtension._ToIntegerR(item[5]),
                    FIRMA_ID1 = MyExtension._ToIntegerR(item[6]),
                    AMBAR_ID1 = MyExtension._ToIntegerR(item[7]),
                    FIRMA_ID2 = MyExtension._ToIntegerR(item[8]),
                    AMBAR_ID2 = MyExtension._ToIntegerR(item[9]),
                    TUR = MyExtension._ToIntegerR(item[10]),
                    MUSTERI_SIPARIS_NO = MyExtension._ToString(item[11]),
                    TESLIM_TARIHI = MyExtension._ToDateTimeR(item[12]),
                    SEVKIYAT_ID = MyExtension._ToIntegerR(item[13]),
                    RezervTarihi = MyExtension._ToDateTimeR(item[14]),
                    PROJE_ID = MyExtension._ToIntegerR(item[15]),
                    Satirlar = new List<clsSiparisSatir>()
                };
            }
            // Still null here when the query returned no rows, so callers must check for null
            // before using the result.
            return Baslik;
        }
    }
}
