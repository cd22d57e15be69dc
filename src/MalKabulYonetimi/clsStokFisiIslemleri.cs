/*
 * Saves stock slips and produces their next slip numbers, using tables whose names embed the
 * current company code. A caller first takes a number from one of the number methods, puts it on a
 * clsFisB and passes that to FisEkle. FisEkle inserts the header and reads back its identity, then
 * writes the chosen lines in one transaction. It then finds each stored line by its GUID and
 * writes that line's serial/lot rows in a second transaction, and finally flags the header. On
 * failure it deletes the rows it wrote and returns 0, leaving the first error in
 * MyConnect.Instance.exp; every database call here shares that MyConnect.Instance singleton and
 * its exp field.
 */
using MyLibrary;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using VALSAVIO.Genel;
using FisTipi = VALSAVIO.MalSevkiyatYonetimi.FisTipi;


namespace VALSAVIO.MalKabulYonetimi
{
    public class clsStokFisiIslemleri
    {


        /// <summary>
        /// The default Lazy mode creates the shared instance once, on the first read of Instance,
        /// even if several threads read it at the same moment.
        /// </summary>
        private static Lazy<clsStokFisiIslemleri> lazy = new Lazy<clsStokFisiIslemleri>(() => new clsStokFisiIslemleri());

        public static clsStokFisiIslemleri Instance { get { return lazy.Value; } }

        /// <summary>
        /// The constructor is public and the class keeps no state, so a separately created instance
        /// behaves the same as the shared one.
        /// </summary>
        public clsStokFisiIslemleri()
        {
        }


        /// <summary>
        /// Returns the next slip number for TUR 3 rows whose FIS_NO starts with SAI. If the highest
        /// stored number is SAI000041, SUBSTRING from position 4 with length 6 gives 000041, which
        /// becomes 41 + 1 = 42. STR pads that to six characters as four spaces plus 42, and REPLACE
        /// turns the spaces into zeros, giving SAI000042. With no matching rows MAX is NULL, so the
        /// whole expression is NULL and ISNULL returns SAI000001.
        /// </summary>
        internal string YeniFisNo()
        {
            // The number is worked out from the rows stored at call time and nothing is reserved;
            // it only becomes taken once FisEkle inserts a header that carries it. Any error is
            // left in MyConnect.Instance.exp.
            return MyConnect.Instance.ExecuteScalar(clsGenel.MyConnect, string.Format("SELECT ISNULL('SAI'+REPLACE(STR(CONVERT(int, SUBSTRING(MAX(FIS_NO),4,6))+1,6), SPACE(1), '0'),'SAI000001') from LANRERO_{0}_FBASLIK WHERE TUR = 3 AND FIS_NO LIKE 'SAI%'", clsGenel.User.firmaBilgileri.FirmaKodu),
                         CommandType.Text, 60, out MyConnect.Instance.exp).ToString();
        }

        /// <summary>
        /// Same method as YeniFisNo, but it uses the DVR prefix and TUR 1 rows, so each prefix and
        /// type pair keeps its own sequence starting at DVR000001.
        /// </summary>
        internal string YeniDevirFisNo()
        {
            return MyConnect.Instance.ExecuteScalar(clsGenel.MyConnect, string.Format("SELECT ISNULL('DVR'+REPLACE(STR(CONVERT(int, SUBSTRING(MAX(FIS_NO),4,6))+1,6), SPACE(1), '0'),'DVR000001') from LANRERO_{0}_FBASLIK WHERE TUR = 1 AND FIS_NO LIKE 'DVR%'", clsGenel.User.firmaBilgileri.FirmaKodu),
                         CommandType.Text, 60, out MyConnect.Instance.exp).ToString();
        }

        /// <summary>
        /// Same method as YeniFisNo for the URT prefix and TUR 2 rows; when no URT slip exists yet
        /// the result is URT000001.
        /// </summary>
        internal string YeniUretimFisNo()
        {
            return MyConnect.Instance.ExecuteScalar(clsGenel.MyConnect, string.Format("SELECT ISNULL('URT'+REPLACE(STR(CONVERT(int, SUBSTRING(MAX(FIS_NO),4,6))+1,6), SPACE(1), '0'),'URT000001') from LANRERO_{0}_FBASLIK WHERE TUR = 2 AND FIS_NO LIKE 'URT%'", clsGenel.User.firmaBilgileri.FirmaKodu),
                         CommandType.Text, 60, out MyConnect.Instance.exp).ToString();
        }

        /// <summary>
        /// Same method as YeniFisNo for the FRF prefix and TUR 5 rows; when no FRF slip exists yet
        /// the result is FRF000001.
        /// </summary>
        internal string YeniFireFisNo()
        {
            return MyConnect.Instance.ExecuteScalar(clsGenel.MyConnect, string.Format("SELECT ISNULL('FRF'+REPLACE(STR(CONVERT(int, SUBSTRING(MAX(FIS_NO),4,6))+1,6), SPACE(1), '0'),'FRF000001') from LANRERO_{0}_FBASLIK WHERE TUR = 5 AND FIS_NO LIKE 'FRF%'", clsGenel.User.firmaBilgileri.FirmaKodu),
                         CommandType.Text, 60, out MyConnect.Instance.exp).ToString();
        }


        /// <summary>
        /// Returns the new header ID, or 0 if any stage fails. As it runs it also sets gelen.ID and
        /// gives a new GUID to any qualifying line that has none, so the caller's object is changed
        /// even when the save fails.
        /// </summary>
        internal int FisEkle(clsFisB gelen)
        {
            // These are declared as object so that each one can hold either the real value or
            // DBNull.Value, which the insert then stores as SQL NULL.
            object Cari_ID, Sevk_ID, ambar2, URETIM_ID, Rezerv_T, Proje_ID;
            // An ID of 0 or below means no link and is stored as NULL, not 0. The project,
            // sevkiyat, second warehouse and production IDs below follow the same rule.
            if (gelen.CARI_ID > 0)
                Cari_ID = gelen.CARI_ID;
            else
                Cari_ID = DBNull.Value;


            if (gelen.PROJE_ID > 0)
                Proje_ID = gelen.PROJE_ID;
            else
                Proje_ID = DBNull.Value;


            if (gelen.SEVKIYAT_ID > 0)
                Sevk_ID = gelen.SEVKIYAT_ID;
            else
                Sevk_ID = DBNull.Value;

            if (gelen.AMBAR_ID2 > 0)
                ambar2 = gelen.AMBAR_ID2;
            else
                ambar2 = DBNull.Value;

            if (gelen.UretimID > 0)
                URETIM_ID = gelen.UretimID;
            else
                URETIM_ID = DBNull.Value;
            // DateTime.MinValue stands for no reservation date and becomes NULL. The same object
            // is later reused for every line's REZERV_TARIHI.
            if (gelen.RezervTarihi == DateTime.MinValue)
                Rezerv_T = DBNull.Value;
            else
                Rezerv_T = gelen.RezervTarihi;
            // The header INSERT and SELECT SCOPE_IDENTITY() go in one batch, so the scalar
            // returned is the identity of this header. Proje_ID goes into KATEGORI_ID, while
            // FaturaID, KurID and KurDegeri are passed as they are, with no NULL mapping.
            gelen.ID = MyConnect.Instance.ExecuteScalar_Int(clsGenel.MyConnect, "INSERT INTO LANRERO_" + clsGenel.User.firmaBilgileri.FirmaKodu + "_FBASLIK (CARI_ID, SEVKIYAT_ID, FIS_NO, BELGE_NO, ACIKLAMASI, TARIH, SAAT, AMBAR_ID1, AMBAR_ID2, TUR, MUSTERI_SIPARIS_NO, TESLIM_TARIHI, EKLEYEN_ID, EKLEYEN_TARIHI, EKLEYEN_SAATI, TOPLAM, EKSTRALAR_TOPLAMI, GENEL_TOPLAM, KDV_TUTAR, NET_, URETIM_ID, REZERV_TARIHI, KATEGORI_ID, FATURA_ID, KUR_ID, KUR_BILGISI) " +
          "VALUES (@CARI_ID, @SEVKIYAT_ID, @FIS_NO, @BELGE_NO, @ACIKLAMASI, @TARIH, @SAAT, @AMBAR_ID1, @AMBAR_ID2, @TUR, @MUSTERI_SIPARIS_NO, @TESLIM_TARIHI, @EKLEYEN_ID, @EKLEYEN_TARIHI, @EKLEYEN_SAATI, @TOPLAM, @EKSTRALAR_TOPLAMI, @GENEL_TOPLAM, @KDV_TUTAR, @NET_, @URETIM_ID, @REZERV_TARIHI, @KATEGORI_ID, @FATURA_ID, @KUR_ID, @KUR_BILGISI); SELECT SCOPE_IDENTITY()",
                          CommandType.Text, 60, out MyConnect.Instance.exp,
                         new MyConnect.KomutArgumanlari { Parametre = Cari_ID, ParametreAdi = "@CARI_ID" },
                         new MyConnect.KomutArgumanlari { Parametre = Sevk_ID, ParametreAdi = "@SEVKIYAT_ID" },
                         new MyConnect.KomutArgumanlari { Parametre = gelen.FIS_NO, ParametreAdi = "@FIS_NO" },
                         new MyConnect.KomutArgumanlari { Parametre = gelen.BELGE_NO, ParametreAdi = "@BELGE_NO" },
                         new MyConnect.KomutArgumanlari { Parametre = gelen.ACIKLAMASI, ParametreAdi = "@ACIKLAMASI" },
                         new MyConnect.KomutArgumanlari { Parametre = gelen.TARIH, ParametreAdi = "@TARIH" },
                         new MyConnect.KomutArgumanlari { Parametre = gelen.SAAT, ParametreAdi = "@SAAT" },
                         new MyConnect.KomutArgumanlari { Parametre = gelen.AMBAR_ID1, ParametreAdi = "@AMBAR_ID1" },
                         new MyConnect.KomutArgumanlari { Parametre = ambar2, ParametreAdi = "@AMBAR_ID2" },
                         new MyConnect.KomutArgumanlari { Parametre = gelen.TUR, ParametreAdi = "@TUR" },
                         new MyConnect.KomutArgumanlari { Parametre = gelen.MUSTERI_SIPARIS_NO, ParametreAdi = "@MUSTERI_SIPARIS_NO" },
                         new MyConnect.KomutArgumanlari { Parametre = gelen.TESLIM_TARIHI, ParametreAdi = "@TESLIM_TARIHI" },
                         new MyConnect.KomutArgumanlari { Parametre = gelen.EKLEYEN_ID, ParametreAdi = "@EKLEYEN_ID" },
                         new MyConnect.KomutArgumanlari { Parametre = gelen.EKLEYEN_TARIHI, ParametreAdi = "@EKLEYEN_TARIHI" },
                         new MyConnect.KomutArgumanlari { Parametre = gelen.EKLEYEN_SAATI, ParametreAdi = "@EKLEYEN_SAATI" },
                         new MyConnect.KomutArgumanlari { Parametre = gelen.Toplam, ParametreAdi = "@TOPLAM" },
                         new MyConnect.KomutArgumanlari { Parametre = gelen.EkstralarToplam, ParametreAdi = "@EKSTRALAR_TOPLAMI" },
                         new MyConnect.KomutArgumanlari { Parametre = gelen.GenelToplam, ParametreAdi = "@GENEL_TOPLAM" },
                         new MyConnect.KomutArgumanlari { Parametre = gelen.KdvToplam, ParametreAdi = "@KDV_TUTAR" },
                         new MyConnect.KomutArgumanlari { Parametre = gelen.Net, ParametreAdi = "@NET_" },
                         new MyConnect.KomutArgumanlari { Parametre = URETIM_ID, ParametreAdi = "@URETIM_ID" },
                         new MyConnect.KomutArgumanlari { Parametre = Rezerv_T, ParametreAdi = "@REZERV_TARIHI" },
                         new MyConnect.KomutArgumanlari { Parametre = Proje_ID, ParametreAdi = "@KATEGORI_ID" },
                         new MyConnect.KomutArgumanlari { Parametre = gelen.FaturaID, ParametreAdi = "@FATURA_ID" },
                         new MyConnect.KomutArgumanlari { Parametre = gelen.KurID, ParametreAdi = "@KUR_ID" },
                         new MyConnect.KomutArgumanlari { Parametre = gelen.KurDegeri, ParametreAdi = "@KUR_BILGISI" }
                         );
            // An ID of 0 stops the save before any line is written, so there is nothing to remove.
            if (gelen.ID == 0)
                return 0;

            // Line inserts are only collected here and are all run later in a single transactional
            // call.
            List<MyConnect.TransacsionArgumanlari> argTrans = new List<MyConnect.TransacsionArgumanlari>();
            object Teslim_T;
            // The loop below takes only lines with a nonzero ItemID, visi set and Miktar above 0.
            // Lines that fail this test, for example one with Miktar 0, are skipped without any
            // message.
            List<MyConnect.KomutArgumanlari> arg;
            //Satırlar
            foreach (var item in gelen.Satirlar.Where(x => x.ItemID != 0 && x.visi && x.Miktar > 0).ToList())
            {

                // A line delivery date of DateTime.MinValue is stored as NULL.
                if (item.TeslimTarihi == DateTime.MinValue)
                    Teslim_T = DBNull.Value;
                else
                    Teslim_T = item.TeslimTarihi;

                // Each line gets a new parameter list, because every queued command keeps its own
                // array.
                arg = new List<MyConnect.KomutArgumanlari>();
                arg.Add(new MyConnect.KomutArgumanlari { Parametre = gelen.ID, ParametreAdi = "@BASLIK_ID" });
                // A zero order line ID is stored as NULL, and the consignment, waybill and
                // reservation links below follow the same zero-to-NULL rule.
                if (item.SIPARIS_SATIR_ID == 0)
                    arg.Add(new MyConnect.KomutArgumanlari { Parametre = DBNull.Value, ParametreAdi = "@SIPARIS_SATIR_ID" });
                else
                    arg.Add(new MyConnect.KomutArgumanlari { Parametre = item.SIPARIS_SATIR_ID, ParametreAdi = "@SIPARIS_SATIR_ID" });

                // For UretimTuketim slips the order header column is always NULL, even when the
                // line carries a nonzero SIPARIS_BASLIK_ID.
                if (item.SIPARIS_BASLIK_ID == 0 || gelen.TUR == (int)FisTipi.UretimTuketim)
                    arg.Add(new MyConnect.KomutArgumanlari { Parametre = DBNull.Value, ParametreAdi = "@SIPARIS_BASLIK_ID" });
                else
                    arg.Add(new MyConnect.KomutArgumanlari { Parametre = item.SIPARIS_BASLIK_ID, ParametreAdi = "@SIPARIS_BASLIK_ID" });

                if (item.KonsinyeS_ID == 0)
                    arg.Add(new MyConnect.KomutArgumanlari { Parametre = DBNull.Value, ParametreAdi = "@KONSINYE_SATIR_ID" });
                else
                    arg.Add(new MyConnect.KomutArgumanlari { Parametre = item.KonsinyeS_ID, ParametreAdi = "@KONSINYE_SATIR_ID" });

                if (item.KonsinyeB_ID == 0)
                    arg.Add(new MyConnect.KomutArgumanlari { Parametre = DBNull.Value, ParametreAdi = "@KONSINYE_BASLIK_ID" });
                else
                    arg.Add(new MyConnect.KomutArgumanlari { Parametre = item.KonsinyeB_ID, ParametreAdi = "@KONSINYE_BASLIK_ID" });

                // TUR 5152 stores its lines with type 51. TUR 1819 stores each line's
                // SIPARIS_BASLIK_ID as the line type, which is why the check above keeps that value out
                // of the order header column for this TUR.
                if (gelen.TUR == (int)FisTipi.AmbarTransfer)
                    arg.Add(new MyConnect.KomutArgumanlari { Parametre = (int)FisTipi.KonsinyeCikis, ParametreAdi = "@TURU" });
                else if (gelen.TUR == (int)FisTipi.TeklifSiparisTransferFormu)
                    arg.Add(new MyConnect.KomutArgumanlari { Parametre = item.SIPARIS_BASLIK_ID, ParametreAdi = "@TURU" });
                else
                    arg.Add(new MyConnect.KomutArgumanlari { Parametre = gelen.TUR, ParametreAdi = "@TURU" });

                if (item.IrsaliyeS_ID == 0)
                    arg.Add(new MyConnect.KomutArgumanlari { Parametre = DBNull.Value, ParametreAdi = "@IRSALIYE_SATIR_ID" });
                else
                    arg.Add(new MyConnect.KomutArgumanlari { Parametre = item.IrsaliyeS_ID, ParametreAdi = "@IRSALIYE_SATIR_ID" });

                if (item.IrsaliyeB_ID == 0)
                    arg.Add(new MyConnect.KomutArgumanlari { Parametre = DBNull.Value, ParametreAdi = "@IRSALIYE_BASLIK_ID" });
                else
                    arg.Add(new MyConnect.KomutArgumanlari { Parametre = item.IrsaliyeB_ID, ParametreAdi = "@IRSALIYE_BASLIK_ID" });

                if (item.RezervS_ID == 0)
                    arg.Add(new MyConnect.KomutArgumanlari { Parametre = DBNull.Value, ParametreAdi = "@REZERV_SATIR_ID" });
                else
                    arg.Add(new MyConnect.KomutArgumanlari { Parametre = item.RezervS_ID, ParametreAdi = "@REZERV_SATIR_ID" });

                if (item.RezervB_ID == 0)
                    arg.Add(new MyConnect.KomutArgumanlari { Parametre = DBNull.Value, ParametreAdi = "@REZERV_BASLIK_ID" });
                else
                    arg.Add(new MyConnect.KomutArgumanlari { Parametre = item.RezervB_ID, ParametreAdi = "@REZERV_BASLIK_ID" });

                arg.Add(new MyConnect.KomutArgumanlari { Parametre = item.ItemID, ParametreAdi = "@ITEM_ID" });
                // Every line takes its warehouse from the header's AMBAR_ID1, not from a value of
                // its own.
                arg.Add(new MyConnect.KomutArgumanlari { Parametre = gelen.AMBAR_ID1, ParametreAdi = "@AMBAR_ID" });
                arg.Add(new MyConnect.KomutArgumanlari { Parametre = item.BirimID, ParametreAdi = "@BIRIM_ID" });
                arg.Add(new MyConnect.KomutArgumanlari { Parametre = item.Miktar, ParametreAdi = "@MIKTAR" });
                // The loaded quantity always starts at 0 when a line is inserted.
                arg.Add(new MyConnect.KomutArgumanlari { Parametre = 0, ParametreAdi = "@YUKLENEN_MIKTAR" });
                arg.Add(new MyConnect.KomutArgumanlari { Parametre = item.Fiyat, ParametreAdi = "@BIRIM_FIYAT" });
                arg.Add(new MyConnect.KomutArgumanlari { Parametre = item.IndirimCesidi, ParametreAdi = "@INDIRIM_TURU" });
                arg.Add(new MyConnect.KomutArgumanlari { Parametre = item.KdvOran, ParametreAdi = "@KDV_ORAN" });
                arg.Add(new MyConnect.KomutArgumanlari { Parametre = item.KdvTutar, ParametreAdi = "@KDV_TUTAR" });
                arg.Add(new MyConnect.KomutArgumanlari { Parametre = item.Tutar, ParametreAdi = "@TUTAR" });
                arg.Add(new MyConnect.KomutArgumanlari { Parametre = item.MusteriStokKodu, ParametreAdi = "@MUSTERI_STOK_KODU" });
                arg.Add(new MyConnect.KomutArgumanlari { Parametre = Teslim_T, ParametreAdi = "@TESLIM_TARIHI" });
                arg.Add(new MyConnect.KomutArgumanlari { Parametre = item.SeriLot, ParametreAdi = "@SERI_LOT" });
                arg.Add(new MyConnect.KomutArgumanlari { Parametre = item.SATIR_NO, ParametreAdi = "@SATIR_NO" });
                arg.Add(new MyConnect.KomutArgumanlari { Parametre = Rezerv_T, ParametreAdi = "@REZERV_TARIHI" });
                // ADET_GRAMI, LOT_NO and SATIR_REFERANSI are written with fixed values rather than
                // anything from the line.
                arg.Add(new MyConnect.KomutArgumanlari { Parametre = 0, ParametreAdi = "@ADET_GRAMI" });
                arg.Add(new MyConnect.KomutArgumanlari { Parametre = "", ParametreAdi = "@LOT_NO" });
                arg.Add(new MyConnect.KomutArgumanlari { Parametre = item.Indirim, ParametreAdi = "@INDIRIM" });
                arg.Add(new MyConnect.KomutArgumanlari { Parametre = "", ParametreAdi = "@SATIR_REFERANSI" });
                arg.Add(new MyConnect.KomutArgumanlari { Parametre = item.Carpan1, ParametreAdi = "@CARPAN1" });
                arg.Add(new MyConnect.KomutArgumanlari { Parametre = item.Carpan2, ParametreAdi = "@CARPAN2" });
                // The GUID is how the serial/lot stage finds this row's ID after the insert, so a
                // line without one is given a new GUID here before it is stored.
                if (item.Guid_ == null)
                    item.Guid_ = System.Guid.NewGuid()._ToString();
                arg.Add(new MyConnect.KomutArgumanlari { Parametre = item.Guid_, ParametreAdi = "@GUI_ID" });

                // The command is only queued at this point and nothing is executed until
                // ExecuteNonQuery_WithTransaction runs.
                argTrans.Add(new MyConnect.TransacsionArgumanlari
                {
                    KomtTipi = CommandType.Text,
                    Komut = "INSERT INTO LANRERO_" + clsGenel.User.firmaBilgileri.FirmaKodu + "_FSATIR (BASLIK_ID, SIPARIS_SATIR_ID, TURU, ITEM_ID, BIRIM_ID, MIKTAR, YUKLENEN_MIKTAR, BIRIM_FIYAT, INDIRIM_TURU, INDIRIM, KDV_ORAN, KDV_TUTAR, TUTAR, MUSTERI_STOK_KODU, TESLIM_TARIHI, AMBAR_ID, SERI_LOT, SATIR_NO, KONSINYE_SATIR_ID, KONSINYE_BASLIK_ID, REZERV_TARIHI, SIPARIS_BASLIK_ID, IRSALIYE_SATIR_ID, IRSALIYE_BASLIK_ID, REZERV_SATIR_ID, REZERV_BASLIK_ID, ADET_GRAMI, LOT_NO, SATIR_REFERANSI, CARPAN1, CARPAN2, GUI_ID) " +
                    "VALUES (@BASLIK_ID, @SIPARIS_SATIR_ID, @TURU, @ITEM_ID, @BIRIM_ID, @MIKTAR, @YUKLENEN_MIKTAR, @BIRIM_FIYAT, @INDIRIM_TURU, @INDIRIM, @KDV_ORAN, @KDV_TUTAR, @TUTAR, @MUSTERI_STOK_KODU, @TESLIM_TARIHI, @AMBAR_ID, @SERI_LOT, @SATIR_NO, @KONSINYE_SATIR_ID, @KONSINYE_BASLIK_ID, @REZERV_TARIHI, @SIPARIS_BASLIK_ID, @IRSALIYE_SATIR_ID, @IRSALIYE_BASLIK_ID, @REZERV_SATIR_ID, @REZERV_BASLIK_ID, @ADET_GRAMI, @LOT_NO, @SATIR_REFERANSI, @CARPAN1, @CARPAN2, @GUI_ID)",
                    KomutArgumanDizisi = arg.ToArray()
                });
                arg = null;
            }

            // SATIRID holds the database ID of a stored line, looked up by its GUID in the
            // serial/lot stage.
            int SATIRID;

            // All queued line inserts run as one transactional call, and a false result sends
            // control to the cleanup branch at the end of the method.
            if (MyConnect.Instance.ExecuteNonQuery_WithTransaction(clsGenel.MyConnect, ref MyConnect.Instance.exp, argTrans.ToArray()))
            {

                // GC is written to the G_C column of every serial/lot row of this slip. It is
                // false for the eleven TUR values listed and true for any other value; for example
                // TUR 3 gives false and TUR 4 gives true.
                bool GC;
                if (gelen.TUR == 1 || gelen.TUR == 2 ||
                     gelen.TUR == 3 || gelen.TUR == 9 ||
                     gelen.TUR == 19 || gelen.TUR == 20 ||
                     gelen.TUR == 23 || gelen.TUR == 24 ||
                     gelen.TUR == 26 || gelen.TUR == 29 ||
                     gelen.TUR == 30)
                    GC = false;
                else
                    GC = true;

                // A new list is started so that the serial/lot inserts form their own transaction,
                // separate from the line inserts that were already run.
                argTrans = null;
                argTrans = new List<MyConnect.TransacsionArgumanlari>();


                //Seri Lotlar
                bool satirBulunamadi = false;
                // Only the lines stored above (same filter) get their serial/lot records.
                foreach (var item in gelen.Satirlar.Where(x => x.ItemID != 0 && x.visi && x.Miktar > 0 && x.SeriLot && x.SeriLotlar != null && x.SeriLotlar.Count > 0).ToList())
                {
                    // Each serial/lot entry of a line becomes one SERILOT row.
                    foreach (var sl in item.SeriLotlar)
                    {
                        // This lookup runs on its own, outside the transaction, after the lines
                        // were written. It matches on header ID and GUID, and for a line with
                        // three entries it runs three times and returns the same ID each time.
                        SATIRID = MyConnect.Instance.ExecuteScalar_Int(clsGenel.MyConnect, string.Format("SELECT ID FROM LANRERO_{0}_FSATIR WHERE BASLIK_ID = {1} AND GUI_ID = @GUI_ID", clsGenel.User.firmaBilgileri.FirmaKodu, gelen.ID),
                                                                             CommandType.Text, 60, out MyConnect.Instance.exp,
                                                                             new MyConnect.KomutArgumanlari { Parametre = item.Guid_, ParametreAdi = "@GUI_ID" });
                        // If the lookup returns 0 the flag is set but the loop keeps going. The
                        // check after the loop then prevents any of the collected inserts from
                        // running.
                        if (SATIRID == 0) satirBulunamadi = true;
                        // Collected here and written below in one transaction with the others.
                        argTrans.Add(new MyConnect.TransacsionArgumanlari { KomtTipi = CommandType.Text, Komut = "INSERT INTO LANRERO_" + clsGenel.User.firmaBilgileri.FirmaKodu + "_SERILOT (TURU, SATIR_ID, ITEM_ID, BIRIM_ID, MIKTAR, LOT_NO, ACIKLAMA, SKT, BARKOD_NO, AMBAR_ID, BOY, EN_ET, CAP_KALINLIK, TAH_MIKTAR, REEL_MIKTAR, G_C, ADET, TOLERANS) VALUES (@TURU, @SATIR_ID, @ITEM_ID, @BIRIM_ID, @MIKTAR, @LOT_NO, @ACIKLAMA, GETDATE(), '', @AMBAR_ID, @BOY, @EN_ET, @CAP_KALINLIK, @TAH_MIKTAR, @REEL_MIKTAR, @G_C, @ADET, @TOLERANS)",
                                                                           KomutArgumanDizisi = new[] {
                                                                          new MyConnect.KomutArgumanlari { Parametre = gelen.TUR, ParametreAdi = "@TURU" },
                                                                          new MyConnect.KomutArgumanlari { Parametre = SATIRID, ParametreAdi = "@SATIR_ID" },
                                                                          new MyConnect.KomutArgumanlari { Parametre = item.ItemID, ParametreAdi = "@ITEM_ID" },
                                                                          new MyConnect.KomutArgumanlari { Parametre = item.BirimID, ParametreAdi = "@BIRIM_ID" },
                                                                          new MyConnect.KomutArgumanlari { Parametre = sl.Miktar, ParametreAdi = "@MIKTAR" },
                                                                          new MyConnect.KomutArgumanlari { Parametre = sl.LotNo, ParametreAdi = "@LOT_NO" },
                                                                          new MyConnect.KomutArgumanlari { Parametre = sl.Aciklama._ToString(), ParametreAdi = "@ACIKLAMA" },
                                                                          new MyConnect.KomutArgumanlari { Parametre = gelen.AMBAR_ID1, ParametreAdi = "@AMBAR_ID" },
                                                                          new MyConnect.KomutArgumanlari { Parametre = sl.ReelBoy, ParametreAdi = "@BOY" },
                                                                          new MyConnect.KomutArgumanlari { Parametre = sl.En_Et, ParametreAdi = "@EN_ET" },
                                                                          new MyConnect.KomutArgumanlari { Parametre = sl.Cap_Kalinlik, ParametreAdi = "@CAP_KALINLIK" },
                                                                          new MyConnect.KomutArgumanlari { Parametre = sl.TahMiktar, ParametreAdi = "@TAH_MIKTAR" },
                                                                          new MyConnect.KomutArgumanlari { Parametre = GC, ParametreAdi = "@G_C" },
                                                                          new MyConnect.KomutArgumanlari { Parametre = sl.YuklenecekMiktar, ParametreAdi = "@ADET" },
                                                                          new MyConnect.KomutArgumanlari { Parametre = sl.ReelMiktar, ParametreAdi = "@REEL_MIKTAR" },
                                                                          new MyConnect.KomutArgumanlari { Parametre = sl.Tolerans._ToString(), ParametreAdi = "@TOLERANS" } } });
                    }
                }

                // A line whose ID was not found fails the save as a failed lot insert does.
                if (!satirBulunamadi && MyConnect.Instance.ExecuteNonQuery_WithTransaction(clsGenel.MyConnect, ref MyConnect.Instance.exp, argTrans.ToArray()))
                {
                    // Once the lines and their serial/lot rows are stored, the header gets
                    // AKTARILSIN = 1. The result of that update does not change the ID that is
                    // returned.
                    argTrans = null;
                    MyConnect.Instance.ExecuteNonQuery(clsGenel.MyConnect, string.Format("UPDATE LANRERO_{0}_FBASLIK SET AKTARILSIN = 1 WHERE ID = {1}", clsGenel.User.firmaBilgileri.FirmaKodu, gelen.ID),
                                                       CommandType.Text, 60, out MyConnect.Instance.exp);
                    return gelen.ID;
                }
                else
                {
                    // The first error is saved because each cleanup call below overwrites exp. If
                    // the line lookup failed, no transaction was run, so this is whatever the last
                    // lookup left there.
                    var ilkHata = MyConnect.Instance.exp;
                    // Rows are deleted in order: EKSTRALAR entries, then lines, then the header.
                    // This removes everything tied to gelen.ID before the method reports failure.
                    MyConnect.Instance.ExecuteNonQuery(clsGenel.MyConnect, "DELETE FROM LANRERO_" + clsGenel.User.firmaBilgileri.FirmaKodu + "_EKSTRALAR WHERE FIS_ID = " + gelen.ID, CommandType.Text, 60, out MyConnect.Instance.exp);
                    MyConnect.Instance.ExecuteNonQuery(clsGenel.MyConnect, "DELETE FROM LANRERO_" + clsGenel.User.firmaBilgileri.FirmaKodu + "_FSATIR WHERE BASLIK_ID = " + gelen.ID, CommandType.Text, 60, out MyConnect.Instance.exp);
                    MyConnect.Instance.ExecuteNonQuery(clsGenel.MyConnect, "DELETE FROM LANRERO_" + clsGenel.User.firmaBilgileri.FirmaKodu + "_FBASLIK WHERE ID = " + gelen.ID, CommandType.Text, 60, out MyConnect.Instance.exp);
                    // The saved first error is put back, so the caller sees why the save failed
                    // and not the result of the cleanup.
                    MyConnect.Instance.exp = ilkHata;
                    return 0;
                }

            }
            else
            {
                // The line transaction failed. Only lines and the header are deleted here, and
                // unlike the branch above the EKSTRALAR table is not touched.
                var ilkHata = MyConnect.Instance.exp;
                MyConnect.Instance.ExecuteNonQuery(clsGenel.MyConnect, "DELETE FROM LANRERO_" + clsGenel.User.firmaBilgileri.FirmaKodu + "_FSATIR WHERE BASLIK_ID = " + gelen.ID, CommandType.Text, 60, out MyConnect.Instance.exp);
                MyConnect.Instance.ExecuteNonQuery(clsGenel.MyConnect, "DELETE FROM LANRERO_" + clsGenel.User.firmaBilgileri.FirmaKodu + "_FBASLIK WHERE ID = " + gelen.ID, CommandType.Text, 60, out MyConnect.Instance.exp);
                // The first error is put back so that it outlasts the two cleanup deletes, and 0
                // tells the caller that nothing was saved.
                MyConnect.Instance.exp = ilkHata;
                return 0;
            }

        }



    }
}
