/*
 * Saves and loads return stock slips in tables whose names embed the current user's firm code.
 * FisEkle writes a slip in three steps: the header row on its own, then all line rows in one
 * transactional batch, then the serial/lot rows in a second batch. Each lot row is tied to its
 * line by looking the line up again by header ID and GUI_ID. If a later step fails, the rows
 * already written are deleted and the first error is put back into MyConnect.Instance.exp, the
 * shared error field every call here writes to. YeniFisNo and YeniFisNoSatisIade produce the next
 * slip number for a prefix. FisGetir rebuilds a slip with its lines and lots, and for types 9 and
 * 11 it also works out the quantity still open on each referenced consignment line.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using MyLibrary;
using VALSAVIO.Genel;
using FisTipi = VALSAVIO.MalSevkiyatYonetimi.FisTipi;

namespace VALSAVIO.IadeYonetim
{
    /// <summary>
    /// Holds no fields of its own apart from the singleton holder. Every method reads the firm code
    /// from clsGenel.User and sends its SQL through MyConnect.Instance.
    /// </summary>
    public class clsStokFisiIslemleri
    {
        #region [ Singleton Pattern Syntax ]
        /// <summary>
        /// Lazy builds the single instance on first access to Instance. Its default mode lets only
        /// one thread run the factory.
        /// </summary>
        private static Lazy<clsStokFisiIslemleri> lazy = new Lazy<clsStokFisiIslemleri>(() => new clsStokFisiIslemleri());
        /// <summary>
        /// Callers reach the methods through this property, since no other construction site is
        /// shown.
        /// </summary>
        public static clsStokFisiIslemleri Instance { get { return lazy.Value; } }
        #endregion
        
        /// <summary>
        /// Returns the next number for TUR 3 slips with prefix SAI by raising the highest existing
        /// number by one. Example: MAX(FIS_NO) = 'SAI000041' gives SUBSTRING = '000041', which
        /// converts to 41, plus one is 42. STR(42,6) = '    42' and the spaces become zeros, giving
        /// 'SAI000042'. With no matching rows MAX is NULL, so the whole expression is NULL and
        /// ISNULL yields 'SAI000001'. MAX compares text, which orders correctly only while every
        /// number has the same six zero-padded digits.
        /// </summary>
        internal string YeniFisNo()
        {
            return MyConnect.Instance.ExecuteScalar(clsGenel.MyConnect,
                string.Format("SELECT ISNULL('SAI'+REPLACE(STR(CONVERT(int, SUBSTRING(MAX(FIS_NO),4,6))+1,6), SPACE(1), '0'),'SAI000001') " +
                              "from LANRERO_{0}_FBASLIK " +
                              "WHERE TUR = 3 AND FIS_NO LIKE 'SAI%'", clsGenel.User.firmaBilgileri.FirmaKodu),
                CommandType.Text, 60, out MyConnect.Instance.exp).ToString();
        }

        /// <summary>
        /// Same scheme as YeniFisNo, but over TUR 24 slips with prefix SII, starting at 'SII000001'
        /// when none exist. The two sequences are counted separately because each query filters on
        /// its own TUR and prefix.
        /// </summary>
        internal string YeniFisNoSatisIade()
        {
            return MyConnect.Instance.ExecuteScalar(clsGenel.MyConnect,
                string.Format("SELECT ISNULL('SII'+REPLACE(STR(CONVERT(int, SUBSTRING(MAX(FIS_NO),4,6))+1,6), SPACE(1), '0'),'SII000001') " +
                              "from LANRERO_{0}_FBASLIK " +
                              "WHERE TUR = 24 AND FIS_NO LIKE 'SII%'", clsGenel.User.firmaBilgileri.FirmaKodu),
                CommandType.Text, 60, out MyConnect.Instance.exp).ToString();
        }

        /// <summary>
        /// Stores gelen as a return slip (IADE = 1) and returns the new header ID, or 0 when any
        /// step fails. On success gelen.ID holds that ID. Lines missing a Guid_ are given one
        /// during the call.
        /// </summary>
        internal int FisEkle(clsFisB gelen)
        {
            
            // Optional references equal to 0 or negative are stored as NULL rather than as a row
            // ID that does not exist. The same applies to SEVKIYAT_ID, AMBAR_ID2, URETIM_ID and
            // PROJE_ID below.
            object CARI_ID = (gelen.CARI_ID > 0) ? (object)gelen.CARI_ID : DBNull.Value;
            // PROJE_ID is written into the KATEGORI_ID column, and FisGetir reads KATEGORI_ID back
            // into PROJE_ID.
            object PROJE_ID = (gelen.PROJE_ID > 0) ? (object)gelen.PROJE_ID : DBNull.Value;
            object SEVKIYAT_ID = (gelen.SEVKIYAT_ID > 0) ? (object)gelen.SEVKIYAT_ID : DBNull.Value;
            object AMBAR_ID2 = (gelen.AMBAR_ID2 > 0) ? (object)gelen.AMBAR_ID2 : DBNull.Value;
            object URETIM_ID = (gelen.UretimID > 0) ? (object)gelen.UretimID : DBNull.Value;
            // An unset RezervTarihi (DateTime.MinValue) becomes NULL. The same value is reused for
            // every line's REZERV_TARIHI.
            object REZERV_TARIHI = (gelen.RezervTarihi == DateTime.MinValue) ? DBNull.Value : (object)gelen.RezervTarihi;

            // SELECT SCOPE_IDENTITY() in the same batch returns the identity created by this
            // INSERT, which becomes gelen.ID. The header is committed on its own, outside the line
            // transaction, so the failure branches below must delete it explicitly.
            gelen.ID = MyConnect.Instance.ExecuteScalar_Int(clsGenel.MyConnect,
                $"INSERT INTO LANRERO_{clsGenel.User.firmaBilgileri.FirmaKodu}_FBASLIK (CARI_ID, SEVKIYAT_ID, FIS_NO, BELGE_NO, ACIKLAMASI, TARIH, SAAT, " +
                                        "AMBAR_ID1, AMBAR_ID2, TUR, MUSTERI_SIPARIS_NO, TESLIM_TARIHI, EKLEYEN_ID, EKLEYEN_TARIHI, EKLEYEN_SAATI, " +
                                        "TOPLAM, EKSTRALAR_TOPLAMI, GENEL_TOPLAM, KDV_TUTAR, NET_, URETIM_ID, " +
                                        "REZERV_TARIHI, KATEGORI_ID, FATURA_ID, KUR_ID, KUR_BILGISI,IADE) VALUES (@CARI_ID, @SEVKIYAT_ID, @FIS_NO, @BELGE_NO, @ACIKLAMASI, @TARIH, @SAAT, " +
                                        "@AMBAR_ID1, @AMBAR_ID2, @TUR, @MUSTERI_SIPARIS_NO, @TESLIM_TARIHI, @EKLEYEN_ID, @EKLEYEN_TARIHI, @EKLEYEN_SAATI, " +
                                        "@TOPLAM, @EKSTRALAR_TOPLAMI, @GENEL_TOPLAM, @KDV_TUTAR, @NET_, @URETIM_ID, " +
                                        "@REZERV_TARIHI, @KATEGORI_ID, @FATURA_ID, @KUR_ID, @KUR_BILGISI,@IADE); SELECT SCOPE_IDENTITY()",
                                         CommandType.Text, 60, out MyConnect.Instance.exp,
                                         new MyConnect.KomutArgumanlari { Parametre = CARI_ID, ParametreAdi = "@CARI_ID" },
                                         new MyConnect.KomutArgumanlari { Parametre = SEVKIYAT_ID, ParametreAdi = "@SEVKIYAT_ID" },
                                         new MyConnect.KomutArgumanlari { Parametre = gelen.FIS_NO, ParametreAdi = "@FIS_NO" },
                                         new MyConnect.KomutArgumanlari { Parametre = gelen.BELGE_NO, ParametreAdi = "@BELGE_NO" },
                                         new MyConnect.KomutArgumanlari { Parametre = gelen.ACIKLAMASI, ParametreAdi = "@ACIKLAMASI" },
                                         new MyConnect.KomutArgumanlari { Parametre = gelen.TARIH, ParametreAdi = "@TARIH" },
                                         new MyConnect.KomutArgumanlari { Parametre = gelen.SAAT, ParametreAdi = "@SAAT" },
                                         new MyConnect.KomutArgumanlari { Parametre = gelen.AMBAR_ID1, ParametreAdi = "@AMBAR_ID1" },
                                         new MyConnect.KomutArgumanlari { Parametre = AMBAR_ID2, ParametreAdi = "@AMBAR_ID2" },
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
                                         new MyConnect.KomutArgumanlari { Parametre = REZERV_TARIHI, ParametreAdi = "@REZERV_TARIHI" },
                                         new MyConnect.KomutArgumanlari { Parametre = PROJE_ID, ParametreAdi = "@KATEGORI_ID" },
                                         new MyConnect.KomutArgumanlari { Parametre = gelen.FaturaID, ParametreAdi = "@FATURA_ID" },
                                         new MyConnect.KomutArgumanlari { Parametre = gelen.KurID, ParametreAdi = "@KUR_ID" },
                                         new MyConnect.KomutArgumanlari { Parametre = gelen.KurDegeri, ParametreAdi = "@KUR_BILGISI" },
                                         new MyConnect.KomutArgumanlari { Parametre = 1, ParametreAdi = "@IADE" }
                                         );

            // A zero ID means the header was not stored. The method stops before any line or lot
            // is written.
            if (gelen.ID == 0)
                return 0;

            // Collects one INSERT per line so that all lines are sent together in a single
            // ExecuteNonQuery_WithTransaction call.
            List<MyConnect.TransacsionArgumanlari> _transactionArgumanlari = new List<MyConnect.TransacsionArgumanlari>();
            // Only lines with an item, marked visible and with a positive quantity are stored.
            // Hidden, empty or zero-quantity rows in Satirlar are skipped, and the lot phase
            // applies the same filter.
            foreach (clsSiparisSatir item in gelen.Satirlar.Where(x => x.ItemID != 0 && x.visi && x.Miktar>0).ToList())
            {
                // A line's delivery date stays NULL when it is unset, in the same way as the
                // header dates.
                object TESLIM_TARIHI = (item.TeslimTarihi == DateTime.MinValue) ? DBNull.Value : (object)item.TeslimTarihi;
                List<MyConnect.KomutArgumanlari> _komutArgumanlari = new List<MyConnect.KomutArgumanlari>();
                // BASLIK_ID ties every line to the header inserted above. The cleanup deletes and
                // the GUI_ID lookup both rely on it.
                _komutArgumanlari.Add(new MyConnect.KomutArgumanlari() { Parametre = gelen.ID, ParametreAdi = "@BASLIK_ID" });
                // Each source reference below follows the same rule: 0 is stored as NULL, and any
                // other value is stored as it is.
                if (item.SIPARIS_SATIR_ID == 0)
                    _komutArgumanlari.Add(new MyConnect.KomutArgumanlari() { Parametre = DBNull.Value, ParametreAdi = "@SIPARIS_SATIR_ID" });
                else
                    _komutArgumanlari.Add(new MyConnect.KomutArgumanlari() { Parametre = item.SIPARIS_SATIR_ID, ParametreAdi = "@SIPARIS_SATIR_ID" });
                // Production-consumption slips never store an order header reference, even when
                // the line carries one.
                if (item.SIPARIS_BASLIK_ID == 0 || gelen.TUR==(int)FisTipi.UretimTuketim)
                    _komutArgumanlari.Add(new MyConnect.KomutArgumanlari() { Parametre = DBNull.Value, ParametreAdi = "@SIPARIS_BASLIK_ID" });
                else
                    _komutArgumanlari.Add(new MyConnect.KomutArgumanlari() { Parametre = item.SIPARIS_BASLIK_ID, ParametreAdi = "@SIPARIS_BASLIK_ID" });
                if (item.KonsinyeS_ID == 0)
                    _komutArgumanlari.Add(new MyConnect.KomutArgumanlari() { Parametre = DBNull.Value, ParametreAdi = "@KONSINYE_SATIR_ID" });
                else
                    _komutArgumanlari.Add(new MyConnect.KomutArgumanlari() { Parametre = item.KonsinyeS_ID, ParametreAdi = "@KONSINYE_SATIR_ID" });
                if (item.KonsinyeB_ID == 0)
                    _komutArgumanlari.Add(new MyConnect.KomutArgumanlari() { Parametre = DBNull.Value, ParametreAdi = "@KONSINYE_BASLIK_ID" });
                else
                    _komutArgumanlari.Add(new MyConnect.KomutArgumanlari() { Parametre = item.KonsinyeB_ID, ParametreAdi = "@KONSINYE_BASLIK_ID" });
                // TURU is not always the header type. Ambar transfers store the KonsinyeCikis
                // value, and TeklifSiparisTransferFormu slips store the line's SIPARIS_BASLIK_ID.
                // Every other type copies gelen.TUR.
                if(gelen.TUR==(int)FisTipi.AmbarTransfer)
                    _komutArgumanlari.Add(new MyConnect.KomutArgumanlari() { Parametre = (int)FisTipi.KonsinyeCikis, ParametreAdi = "@TURU" });
                else if(gelen.TUR==(int)FisTipi.TeklifSiparisTransferFormu)
                    _komutArgumanlari.Add(new MyConnect.KomutArgumanlari() { Parametre = item.SIPARIS_BASLIK_ID, ParametreAdi = "@TURU" });
                else
                    _komutArgumanlari.Add(new MyConnect.KomutArgumanlari() { Parametre = gelen.TUR, ParametreAdi = "@TURU" });

                // The delivery-note and reservation references below use the same 0-to-NULL rule
                // as the order and consignment references above.
                if (item.IrsaliyeS_ID == 0)
                    _komutArgumanlari.Add(new MyConnect.KomutArgumanlari() { Parametre = DBNull.Value, ParametreAdi = "@IRSALIYE_SATIR_ID" });
                else
                    _komutArgumanlari.Add(new MyConnect.KomutArgumanlari() { Parametre = item.IrsaliyeS_ID, ParametreAdi = "@IRSALIYE_SATIR_ID" });
                if (item.IrsaliyeB_ID == 0)
                    _komutArgumanlari.Add(new MyConnect.KomutArgumanlari() { Parametre = DBNull.Value, ParametreAdi = "@IRSALIYE_BASLIK_ID" });
                else
                    _komutArgumanlari.Add(new MyConnect.KomutArgumanlari() { Parametre = item.IrsaliyeB_ID, ParametreAdi = "@IRSALIYE_BASLIK_ID" });
                if (item.RezervS_ID == 0)
                    _komutArgumanlari.Add(new MyConnect.KomutArgumanlari() { Parametre = DBNull.Value, ParametreAdi = "@REZERV_SATIR_ID" });
                else
                    _komutArgumanlari.Add(new MyConnect.KomutArgumanlari() { Parametre = item.RezervS_ID, ParametreAdi = "@REZERV_SATIR_ID" });
                if (item.RezervB_ID == 0)
                    _komutArgumanlari.Add(new MyConnect.KomutArgumanlari() { Parametre = DBNull.Value, ParametreAdi = "@REZERV_BASLIK_ID" });
                else
                    _komutArgumanlari.Add(new MyConnect.KomutArgumanlari() { Parametre = item.RezervB_ID, ParametreAdi = "@REZERV_BASLIK_ID" });

                _komutArgumanlari.Add(new MyConnect.KomutArgumanlari() { Parametre = item.ItemID, ParametreAdi = "@ITEM_ID" });
                // Every line takes the header's first warehouse (AMBAR_ID1). AMBAR_ID2 is stored
                // only on the header.
                _komutArgumanlari.Add(new MyConnect.KomutArgumanlari() { Parametre = gelen.AMBAR_ID1, ParametreAdi = "@AMBAR_ID" });
                _komutArgumanlari.Add(new MyConnect.KomutArgumanlari() { Parametre = item.BirimID, ParametreAdi = "@BIRIM_ID" });
                _komutArgumanlari.Add(new MyConnect.KomutArgumanlari() { Parametre = item.Miktar, ParametreAdi = "@MIKTAR" });
                // A new line starts with nothing loaded. FisGetir also resets YuklenenMiktar to 0
                // on read.
                _komutArgumanlari.Add(new MyConnect.KomutArgumanlari() { Parametre = 0, ParametreAdi = "@YUKLENEN_MIKTAR" });
                _komutArgumanlari.Add(new MyConnect.KomutArgumanlari() { Parametre = item.Fiyat, ParametreAdi = "@BIRIM_FIYAT" });
                _komutArgumanlari.Add(new MyConnect.KomutArgumanlari() { Parametre = item.IndirimCesidi, ParametreAdi = "@INDIRIM_TURU" });
                _komutArgumanlari.Add(new MyConnect.KomutArgumanlari() { Parametre = item.KdvOran, ParametreAdi = "@KDV_ORAN" });
                _komutArgumanlari.Add(new MyConnect.KomutArgumanlari() { Parametre = item.KdvTutar, ParametreAdi = "@KDV_TUTAR" });
                _komutArgumanlari.Add(new MyConnect.KomutArgumanlari() { Parametre = item.Tutar, ParametreAdi = "@TUTAR" });
                _komutArgumanlari.Add(new MyConnect.KomutArgumanlari() { Parametre = item.MusteriStokKodu, ParametreAdi = "@MUSTERI_STOK_KODU" });
                _komutArgumanlari.Add(new MyConnect.KomutArgumanlari() { Parametre = TESLIM_TARIHI, ParametreAdi = "@TESLIM_TARIHI" });
                _komutArgumanlari.Add(new MyConnect.KomutArgumanlari() { Parametre = item.SeriLot, ParametreAdi = "@SERI_LOT" });
                _komutArgumanlari.Add(new MyConnect.KomutArgumanlari() { Parametre = item.SATIR_NO, ParametreAdi = "@SATIR_NO" });
                _komutArgumanlari.Add(new MyConnect.KomutArgumanlari() { Parametre = REZERV_TARIHI, ParametreAdi = "@REZERV_TARIHI" });
                // ADET_GRAMI, LOT_NO and SATIR_REFERANSI are always written as 0 or an empty
                // string, whatever the line object holds.
                _komutArgumanlari.Add(new MyConnect.KomutArgumanlari() { Parametre = 0, ParametreAdi = "@ADET_GRAMI" });
                _komutArgumanlari.Add(new MyConnect.KomutArgumanlari() { Parametre = "", ParametreAdi = "@LOT_NO" });
                _komutArgumanlari.Add(new MyConnect.KomutArgumanlari() { Parametre = item.Indirim, ParametreAdi = "@INDIRIM" });
                _komutArgumanlari.Add(new MyConnect.KomutArgumanlari() { Parametre = "", ParametreAdi = "@SATIR_REFERANSI" });
                _komutArgumanlari.Add(new MyConnect.KomutArgumanlari() { Parametre = item.Carpan1, ParametreAdi = "@CARPAN1" });
                _komutArgumanlari.Add(new MyConnect.KomutArgumanlari() { Parametre = item.Carpan2, ParametreAdi = "@CARPAN2" });

                // The GUID is written back to item, so the lot phase looks the line up with the
                // same GUI_ID that this INSERT stores. A line that already has a Guid_ keeps it.
                if(item.Guid_ == null)
                    item.Guid_ = Guid.NewGuid().ToString();
                _komutArgumanlari.Add(new MyConnect.KomutArgumanlari() { Parametre = item.Guid_, ParametreAdi = "@GUI_ID" });

                // Nothing is executed here. The command and its parameter array are queued until
                // every qualifying line has been added.
                _transactionArgumanlari.Add(new MyConnect.TransacsionArgumanlari
                {
                    KomtTipi = CommandType.Text,
                    Komut = $"INSERT INTO LANRERO_{clsGenel.User.firmaBilgileri.FirmaKodu}_FSATIR (BASLIK_ID, SIPARIS_SATIR_ID, TURU, ITEM_ID, BIRIM_ID, MIKTAR, YUKLENEN_MIKTAR, BIRIM_FIYAT, INDIRIM_TURU, INDIRIM, KDV_ORAN, KDV_TUTAR, TUTAR, MUSTERI_STOK_KODU, TESLIM_TARIHI, AMBAR_ID, SERI_LOT, SATIR_NO, KONSINYE_SATIR_ID, KONSINYE_BASLIK_ID, REZERV_TARIHI, SIPARIS_BASLIK_ID, IRSALIYE_SATIR_ID, IRSALIYE_BASLIK_ID, REZERV_SATIR_ID, REZERV_BASLIK_ID, ADET_GRAMI, LOT_NO, SATIR_REFERANSI,CARPAN1,CARPAN2,GUI_ID) VALUES (@BASLIK_ID, @SIPARIS_SATIR_ID, @TURU, @ITEM_ID, @BIRIM_ID, @MIKTAR, @YUKLENEN_MIKTAR, @BIRIM_FIYAT, @INDIRIM_TURU, @INDIRIM, @KDV_ORAN, @KDV_TUTAR, @TUTAR, @MUSTERI_STOK_KODU, @TESLIM_TARIHI, @AMBAR_ID, @SERI_LOT, @SATIR_NO, @KONSINYE_SATIR_ID, @KONSINYE_BASLIK_ID, @REZERV_TARIHI, @SIPARIS_BASLIK_ID, @IRSALIYE_SATIR_ID, @IRSALIYE_BASLIK_ID, @REZERV_SATIR_ID, @REZERV_BASLIK_ID, @ADET_GRAMI, @LOT_NO, @SATIR_REFERANSI,@CARPAN1,@CARPAN2,@GUI_ID)",
                    KomutArgumanDizisi = _komutArgumanlari.ToArray()
                });
                _komutArgumanlari = null;
            }

            // Sends all line INSERTs together. A true result moves on to the lots, and a false one
            // goes to the cleanup in the outer else.
            if (MyConnect.Instance.ExecuteNonQuery_WithTransaction(clsGenel.MyConnect, ref MyConnect.Instance.exp, _transactionArgumanlari.ToArray()))
            {
                // G_C is stored on every lot row of this slip. It is false for TUR 1, 2, 3, 9, 19,
                // 20, 23, 24, 26, 29 and 30, and true for any other type. For example, a TUR 3
                // slip numbered by YeniFisNo or a TUR 24 slip numbered by YeniFisNoSatisIade gets
                // false.
                bool GC;

                if (gelen.TUR == 1 || gelen.TUR == 2 || gelen.TUR == 3 ||
                    gelen.TUR == 9 || gelen.TUR == 19 || gelen.TUR == 20 ||
                    gelen.TUR == 23 || gelen.TUR == 24 || gelen.TUR==26||
                    gelen.TUR == 29 || gelen.TUR == 30)
                    GC = false;
                else
                    GC = true;

                // The list is replaced with an empty one, so the lot batch does not run the line
                // INSERTs again.
                _transactionArgumanlari = null;
                _transactionArgumanlari = new List<MyConnect.TransacsionArgumanlari>();

                // Set once any lookup fails to find its line. Lots keep being queued, but the flag
                // stops the batch from being sent.
                bool satirBulunamadi = false;
                // Only the lines stored above (same filter) that carry serial or lot records are
                // visited here.
                foreach (clsSiparisSatir item in gelen.Satirlar.Where(x => x.ItemID != 0 && x.visi && x.Miktar > 0 && x.SeriLotlar != null && x.SeriLotlar.Count > 0).ToList())
                {
                    // Each lot entry becomes its own SERILOT row. A line with three lots runs the
                    // same ID lookup three times and gets the same ID each time.
                    foreach (var seriLot in item.SeriLotlar)
                    {
                        // Each lot line needs the database ID of the slip line it belongs to. That
                        // ID is found again by header and GUI_ID (the TURU stored may differ from
                        // item.Turu). The GUI_ID must be the one stored by the line insert.
                        var satirId = MyConnect.Instance.ExecuteScalar_Int(clsGenel.MyConnect, 
                            $"SELECT ID FROM LANRERO_{clsGenel.User.firmaBilgileri.FirmaKodu}_FSATIR WHERE BASLIK_ID = {gelen.ID} AND GUI_ID = @GUI_ID",
                            CommandType.Text, 60, out MyConnect.Instance.exp,
                            new MyConnect.KomutArgumanlari { Parametre = item.Guid_ ?? "", ParametreAdi = "@GUI_ID" });
                        // A missing line gives ID 0. The lot is still queued with SATIR_ID 0, but
                        // the check below ensures the batch is never sent in that case.
                        if (satirId == 0) satirBulunamadi = true;
                        // The lots are collected and inserted below in one transaction. SKT is set
                        // to the current server date and BARKOD_NO to empty.
                        _transactionArgumanlari.Add(new MyConnect.TransacsionArgumanlari { KomtTipi = CommandType.Text, Komut =
                            $"INSERT INTO LANRERO_{clsGenel.User.firmaBilgileri.FirmaKodu}_SERILOT (TURU, SATIR_ID, ITEM_ID, BIRIM_ID, MIKTAR, LOT_NO, ACIKLAMA, SKT, BARKOD_NO, AMBAR_ID,BOY,EN_ET,CAP_KALINLIK,TAH_MIKTAR,REEL_MIKTAR,G_C) VALUES (@TURU, @SATIR_ID, @ITEM_ID, @BIRIM_ID, @MIKTAR, @LOT_NO, @ACIKLAMA, GETDATE(), '', @AMBAR_ID,@BOY,@EN_ET,@CAP_KALINLIK,@TAH_MIKTAR,@REEL_MIKTAR,@G_C)",
                            KomutArgumanDizisi = new[] {
                            new MyConnect.KomutArgumanlari { Parametre = gelen.TUR, ParametreAdi = "@TURU" },
                            new MyConnect.KomutArgumanlari { Parametre = satirId, ParametreAdi = "@SATIR_ID" },
                            new MyConnect.KomutArgumanlari { Parametre = item.ItemID, ParametreAdi = "@ITEM_ID" },
                            new MyConnect.KomutArgumanlari { Parametre = item.BirimID, ParametreAdi = "@BIRIM_ID" },
                            new MyConnect.KomutArgumanlari { Parametre = seriLot.Miktar, ParametreAdi = "@MIKTAR" },
                            new MyConnect.KomutArgumanlari { Parametre = seriLot.LotNo, ParametreAdi = "@LOT_NO" },
                            new MyConnect.KomutArgumanlari { Parametre = seriLot.Aciklama._ToString(), ParametreAdi = "@ACIKLAMA" },
                            new MyConnect.KomutArgumanlari { Parametre = gelen.AMBAR_ID1, ParametreAdi = "@AMBAR_ID" },

                            new MyConnect.KomutArgumanlari { Parametre = seriLot.ReelBoy, ParametreAdi = "@BOY" },
                            new MyConnect.KomutArgumanlari { Parametre = seriLot.En_Et, ParametreAdi = "@EN_ET" },
                            new MyConnect.KomutArgumanlari { Parametre = seriLot.Cap_Kalinlik, ParametreAdi = "@CAP_KALINLIK" },
                            new MyConnect.KomutArgumanlari { Parametre = seriLot.TahMiktar, ParametreAdi = "@TAH_MIKTAR" },
                            new MyConnect.KomutArgumanlari { Parametre = GC, ParametreAdi = "@G_C" },
                            new MyConnect.KomutArgumanlari { Parametre = seriLot.ReelMiktar, ParametreAdi = "@REEL_MIKTAR" }

                            } });
                    }
                }

                // A line whose ID was not found fails the save as a failed lot insert does.
                if (!satirBulunamadi && MyConnect.Instance.ExecuteNonQuery_WithTransaction(clsGenel.MyConnect, ref MyConnect.Instance.exp, _transactionArgumanlari.ToArray()))
                {
                    // The lot commands have been sent, so the list is no longer needed.
                    _transactionArgumanlari = null;
                    // The header is marked with AKTARILSIN = 1 only after the lines and lots are
                    // both stored. The outcome of this update is not checked before the ID is
                    // returned.
                    MyConnect.Instance.ExecuteNonQuery(clsGenel.MyConnect, $"UPDATE LANRERO_{clsGenel.User.firmaBilgileri.FirmaKodu}_FBASLIK SET AKTARILSIN = 1 WHERE ID = {gelen.ID}", CommandType.Text, 60, out MyConnect.Instance.exp);
                    // The success path returns the identity from the header insert. gelen.ID
                    // already holds the same value.
                    return gelen.ID;
                }
                else
                {
                    // The failing step's error is kept in ilkHata, so the cleanup deletes cannot
                    // overwrite it. Children are deleted before the header: extras, then lines,
                    // then the header itself.
                    var ilkHata = MyConnect.Instance.exp;
                    MyConnect.Instance.ExecuteNonQuery(clsGenel.MyConnect, "DELETE FROM LANRERO_" + clsGenel.User.firmaBilgileri.FirmaKodu + "_EKSTRALAR WHERE FIS_ID = " + gelen.ID, CommandType.Text, 60, out MyConnect.Instance.exp);
                    MyConnect.Instance.ExecuteNonQuery(clsGenel.MyConnect, "DELETE FROM LANRERO_" + clsGenel.User.firmaBilgileri.FirmaKodu + "_FSATIR WHERE BASLIK_ID = " + gelen.ID, CommandType.Text, 60, out MyConnect.Instance.exp);
                    MyConnect.Instance.ExecuteNonQuery(clsGenel.MyConnect, "DELETE FROM LANRERO_" + clsGenel.User.firmaBilgileri.FirmaKodu + "_FBASLIK WHERE ID = " + gelen.ID, CommandType.Text, 60, out MyConnect.Instance.exp);
                    MyConnect.Instance.exp = ilkHata;
                    return 0;
                }
            }
            else
            {
                // Here the line batch itself failed. Only lines and the header are deleted, with
                // lines first because they point to the header. The first error is kept and put
                // back afterwards, so callers see why the save failed rather than the result of a
                // cleanup delete.
                var ilkHata = MyConnect.Instance.exp;
                MyConnect.Instance.ExecuteNonQuery(clsGenel.MyConnect, "DELETE FROM LANRERO_" + clsGenel.User.firmaBilgileri.FirmaKodu + "_FSATIR WHERE BASLIK_ID = " + gelen.ID, CommandType.Text, 60, out MyConnect.Instance.exp);
                MyConnect.Instance.ExecuteNonQuery(clsGenel.MyConnect, "DELETE FROM LANRERO_" + clsGenel.User.firmaBilgileri.FirmaKodu + "_FBASLIK WHERE ID = " + gelen.ID, CommandType.Text, 60, out MyConnect.Instance.exp);
                MyConnect.Instance.exp = ilkHata;
                return 0;
            }
        }

        /// <summary>
        /// Rebuilds a slip from its header ID: first the header, then its lines with material
        /// details, then each line's lots. Lines with TURU 52 are left out. Geri stays null until a
        /// header row is read, and the line loop adds to Geri.Satirlar, so the header query has to
        /// run first.
        /// </summary>
        internal clsFisB FisGetir(int ID)
        {
            clsFisB Geri = null;
            // The warehouse table is joined twice, once for each header warehouse, to get each
            // warehouse's FIRMA_ID. LEFT joins keep the header row even when a warehouse ID
            // matches nothing. Column positions must match the indexes used below.
            foreach (DataRow item in MyConnect.Instance.ExecuteReader(clsGenel.MyConnect,
                               //0               1      2           3           4       5    
                "SELECT FB.CARI_ID, FB.FIS_NO, FB.BELGE_NO, FB.ACIKLAMASI, FB.TARIH, FB.SAAT, " +    //0,1,2,3,4,5
                //6           7          8           9          10      11           12              13
                "AM1.FIRMA_ID, AM1.ID, AM2.FIRMA_ID, AM2.ID, FB.TUR, FB.MUSTERI_SIPARIS_NO, FB.TESLIM_TARIHI, FB.SEVKIYAT_ID " +     //6,7,8,9,10,11,12,13
                            //14             15
                            ", REZERV_TARIHI, KATEGORI_ID "+                                                            //14,15
                "FROM LANRERO_" + clsGenel.User.firmaBilgileri.FirmaKodu + "_FBASLIK AS FB " +
                "LEFT OUTER JOIN LANRERO_AMBARLAR AS AM1 ON FB.AMBAR_ID1 = AM1.ID " +
                "LEFT OUTER JOIN LANRERO_AMBARLAR AS AM2 ON FB.AMBAR_ID2 = AM2.ID " +
                "WHERE FB.ID = " + ID.ToString(), CommandType.Text, 60, out MyConnect.Instance.exp).Rows)
            {
                #region [ ***** FIS BILGILERI ***** ]
                // Each returned row builds a fresh clsFisB. The query filters on the header ID, so
                // the lines that follow are attached to the object built here.
                Geri = new clsFisB()
                {
                    //FISTEN ALINAN BILGILER
                    ID = ID,
                    CARI_ID = item[0]._ToIntegerR(),
                    FIS_NO = item[1]._ToString(),
                    BELGE_NO = item[2]._ToString(),
                    ACIKLAMASI = item[3]._ToString(),
                    TARIH = item[4]._ToDateTimeR(),
                    SAAT = item[5]._ToIntegerR(),
                    FIRMA_ID1 = item[6]._ToIntegerR(),
                    AMBAR_ID1 = item[7]._ToIntegerR(),
                    FIRMA_ID2 = item[8]._ToIntegerR(),
                    AMBAR_ID2 = item[9]._ToIntegerR(),
                    TUR = item[10]._ToIntegerR(),
                    MUSTERI_SIPARIS_NO = item[11]._ToString(),
                    TESLIM_TARIHI = item[12]._ToDateTimeR(),
                    SEVKIYAT_ID = item[13]._ToIntegerR(),
                    RezervTarihi = item[14]._ToDateTimeR(),
                    PROJE_ID = item[15]._ToIntegerR(),

                    //FISTEN ALINAN BILGILER
                    Satirlar = new List<clsSiparisSatir>()
                };
                #endregion
            }
            // Line query joined to material, unit and three category lookups (supplier, origin,
            // shape). The numeric comments give the column index each field is read from, so a
            // column added to the SELECT shifts every index after it.
            foreach (DataRow item in MyConnect.Instance.ExecuteReader(clsGenel.MyConnect,
                $"SELECT FS.ID, FS.ITEM_ID, FS.BIRIM_ID, MB.KODU, MZ.KODU, MZ.ACIKLAMASI, FS.MIKTAR, FS.BIRIM_FIYAT, FS.INDIRIM_TURU, FS.INDIRIM, FS.KDV_ORAN, FS.MUSTERI_STOK_KODU, " +        //0,1,2,3,4,5,6,7,8,9,10,11
                //12                  13                    14               15           16
                "FS.TESLIM_TARIHI, MZ.KALITE, MZ.URETICIKODU, FS.SIPARIS_SATIR_ID, FS.TURU, FS.SERI_LOT, " +    //12,13,14,15,16,17
                //18                19               20                  21                 22                 23                24                   25
                "SATIR_NO, KONSINYE_SATIR_ID, KONSINYE_BASLIK_ID, IRSALIYE_BASLIK_ID, IRSALIYE_SATIR_ID, REZERV_BASLIK_ID, REZERV_SATIR_ID, SIPARIS_BASLIK_ID, " +    //18,19,20,21,22,23,24,25
                //26          27          28          29             30       31      32      33
                "MB.CARPAN1, MB.CARPAN2, TEDARIKCI.ACIKLAMA, MENSEI.ACIKLAMA, SEKIL.ACIKLAMA, MZ.YUZEY, MZ.EN_ET, MZ.CAP_KALINLIK " +  //26,27,28,29,30,31,32,33
                $"FROM LANRERO_{clsGenel.User.firmaBilgileri.FirmaKodu}_FSATIR AS FS " +
                $"LEFT OUTER JOIN LANRERO_{clsGenel.User.firmaBilgileri.FirmaKodu}_MALZEME AS MZ ON FS.ITEM_ID = MZ.ID " +
                $"LEFT OUTER JOIN LANRERO_{clsGenel.User.firmaBilgileri.FirmaKodu}_MALZEME_BIRIMI AS MB ON FS.BIRIM_ID = MB.ID " +
                $"LEFT OUTER JOIN LANRERO_{clsGenel.User.firmaBilgileri.FirmaKodu}_KATEGORI AS TEDARIKCI ON MZ.TEDARIKCI_ID = TEDARIKCI.ID " +
                $"LEFT OUTER JOIN LANRERO_{clsGenel.User.firmaBilgileri.FirmaKodu}_KATEGORI AS MENSEI ON MZ.MENSEI_ID = MENSEI.ID " +
                $"LEFT OUTER JOIN LANRERO_{clsGenel.User.firmaBilgileri.FirmaKodu}_KATEGORI AS SEKIL ON MZ.SEKIL_ID = SEKIL.ID " +
                "WHERE FS.BASLIK_ID = " + ID, CommandType.Text, 60, out MyConnect.Instance.exp).Rows)
            {
                #region [ ***** SATIR BILGILERI ***** ]

                // Lines with TURU 52 are never added to the slip. Each added line gets a new
                // Guid_, visi = true and an empty lot list, so passing the result to FisEkle
                // stores it under new GUI_IDs.
                if(item[16]._ToIntegerR()!=52)
                    Geri.Satirlar.Add(new clsSiparisSatir()
                    {
                        ID = item[0]._ToIntegerR(),
                        ItemID = item[1]._ToIntegerR(),
                        BirimID = item[2]._ToIntegerR(),
                        Birim = item[3]._ToString(),
                        Kodu = item[4]._ToString(),
                        Aciklamasi = item[5]._ToString(),
                        Miktar = item[6]._ToDoubleR(),
                        Fiyat = item[7]._ToDoubleR(),
                        IndirimCesidi = item[8]._ToBooleanR(),
                        Indirim = item[9]._ToDoubleR(),
                        KdvOran = item[10]._ToDoubleR(),
                        MusteriStokKodu = item[11]._ToString(),
                        TeslimTarihi = item[12]._ToDateTimeR(),
                        Kalite = item[13]._ToString(),
                        UreticiKodu = item[14]._ToString(),
                        SIPARIS_SATIR_ID = item[15]._ToIntegerR(),
                        Turu = item[16]._ToIntegerR(),
                        SeriLot = item[17]._ToBooleanR(),
                        SATIR_NO = item[18]._ToIntegerR(),
                        KonsinyeS_ID = item[19]._ToIntegerR(),
                        KonsinyeB_ID = item[20]._ToIntegerR(),
                        IrsaliyeB_ID = item[21]._ToIntegerR(),
                        IrsaliyeS_ID = item[22]._ToIntegerR(),
                        RezervB_ID = item[23]._ToIntegerR(),
                        RezervS_ID = item[24]._ToIntegerR(),
                        SIPARIS_BASLIK_ID = item[25]._ToIntegerR(),
                        Carpan1 = item[26]._ToDoubleR(),
                        Carpan2 = item[27]._ToDoubleR(),
                        Tedarikci = item[28]._ToString(),
                        Mensei = item[29]._ToString(),
                        Sekil = item[30]._ToString(),
                        Yuzey = item[31]._ToString(),
                        EnEt = item[32]._ToDoubleR(),
                        CapKalinlik = item[33]._ToDoubleR(),
                        YuklenenMiktar = 0,
                        Guid_= Guid.NewGuid().ToString(),
                        visi = true,
                        SeriLotlar = new List<clsSeriLot>()
                    });
                // The same TURU 52 test as above means that whenever lots are read, the line just
                // added is the last element of Satirlar. Only lines whose SERI_LOT flag is true
                // query for lots.
                if (item[17]._ToBooleanR() && item[16]._ToIntegerR() != 52)
                {
                    // The lot is joined back to its line and that line's header, so FisNo and
                    // Tarih come from the slip holding the lot row, which is this slip because
                    // SATIR_ID is this line's ID. GIRIS_SERI_ID is read into GIRIS_ID.
                    string lotSorgusu = $"SELECT SL.ID, SL.MIKTAR, SL.LOT_NO, ACIKLAMA, " +
                        $"GIRIS_SERI_ID, FB.FIS_NO, FB.TARIH, BOY " +       //4,5,6,7
                        $"FROM LANRERO_{clsGenel.User.firmaBilgileri.FirmaKodu}_SERILOT AS SL " +
                        $"LEFT OUTER JOIN LANRERO_{clsGenel.User.firmaBilgileri.FirmaKodu}_FSATIR AS FS ON SL.SATIR_ID = FS.ID " +      
                        $"LEFT OUTER JOIN LANRERO_{clsGenel.User.firmaBilgileri.FirmaKodu}_FBASLIK AS FB ON FS.BASLIK_ID = FB.ID " +     
                        $"WHERE SATIR_ID = {item[0]._ToIntegerR()}";
                    foreach (DataRow lotSatiri in MyConnect.Instance.ExecuteReader(clsGenel.MyConnect,
                       lotSorgusu, CommandType.Text, 60, out MyConnect.Instance.exp).Rows)
                    {
                        // The lot's unit text is taken from the line's unit code (item[3]) rather
                        // than from the lot row.
                        Geri.Satirlar.Last().SeriLotlar.Add(new clsSeriLot()
                        {
                            ID = lotSatiri[0]._ToIntegerR(),
                            Birim = item[3]._ToString(),
                            Miktar = lotSatiri[1]._ToDoubleR(),
                            LotNo = lotSatiri[2]._ToString(),
                            Aciklama = lotSatiri[3]._ToString(),
                            GIRIS_ID = lotSatiri[4]._ToIntegerR(),
                            FisNo = lotSatiri[5]._ToString(),
                            Tarih = lotSatiri[6]._ToDateTimeR(),
                            ReelBoy = lotSatiri[7]._ToDoubleR(),
                        });
                    }

                }
                #endregion
            }
            
            //SEVK EDILEN KONSINYE SATIR TOPLAMLARI
            if (Geri.TUR == 9 || Geri.TUR == 11) 
            {

                string konsinyeSorgusu = $"SELECT ID, MIKTAR FROM LANRERO_{clsGenel.User.firmaBilgileri.FirmaKodu}_FSATIR " +
                                                                        $"WHERE ID IN ({string.Join(",", Geri.Satirlar.Select(x => x.KonsinyeS_ID).ToList())})";
                // Every line that references a returned ID gets that quantity added. Two lines
                // pointing to the same consignment line each receive the full original quantity.
                foreach (DataRow item in MyConnect.Instance.ExecuteReader(clsGenel.MyConnect,
                    konsinyeSorgusu, CommandType.Text, 60, out MyConnect.Instance.exp).Rows)
                {
                    foreach (clsSiparisSatir satir in Geri.Satirlar.Where(x => x.KonsinyeS_ID == item[0]._ToIntegerR()).ToList())
                        satir.KonsinyeMiktar += item[1]._ToDoubleR();
                }

                // Grouping by KONSINYE_SATIR_ID gives one total per consignment line across all
                // slips, and that total is subtracted from every line referencing it.
                foreach (DataRow item in MyConnect.Instance.ExecuteReader(clsGenel.MyConnect,
                    $"SELECT KONSINYE_SATIR_ID, SUM(MIKTAR) FROM LANRERO_{clsGenel.User.firmaBilgileri.FirmaKodu}_FSATIR " +
                                                                        $"WHERE KONSINYE_SATIR_ID IN ({string.Join(",", Geri.Satirlar.Select(x => x.KonsinyeS_ID))}) " +
                                                                        $"GROUP BY KONSINYE_SATIR_ID", CommandType.Text, 60, out MyConnect.Instance.exp).Rows)
                {
                    foreach (clsSiparisSatir satir in Geri.Satirlar.Where(x => x.KonsinyeS_ID == item[0]._ToIntegerR()).ToList())
                        satir.KonsinyeMiktar -= item[1]._ToDoubleR();
                }

                // Adding each line's own quantity back removes it from the subtracted total, so a
                // line is not counted against the amount still open for itself.
                foreach (var item in Geri.Satirlar)
                    item.KonsinyeMiktar += item.Miktar;
            }
            
            // Returns the slip with its lines, their lots and, for types 9 and 11, the computed
            // consignment quantities.
            return Geri;
        }
    }
}
