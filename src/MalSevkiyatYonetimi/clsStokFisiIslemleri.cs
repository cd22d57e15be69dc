/*
 * Creates stock slips and prints slip and order reports against a set of SQL tables whose names
 * embed the current firm code. The number helpers read the highest slip number for a prefix and
 * TUR value and return the next one. FisEkle writes a header on its own, then the header's lines
 * in one transaction, then their serial/lot rows in a second, and removes what it wrote if a step
 * fails. The print methods read a slip back, fill the typed dataset of a report chosen by
 * clsGenel.SecilenFirma, and open its preview. Every query runs through the MyConnect singleton on
 * clsGenel.MyConnect. FisEkle reports failure through a zero return and MyConnect.Instance.exp.
 */
using MyLibrary;

using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using VALSAVIO.Genel;

namespace VALSAVIO.MalSevkiyatYonetimi
{
    /// <summary>
    /// Holds no instance fields. Every method reads clsGenel for the connection, the firm code and
    /// the current user, so those must be set before any call.
    /// </summary>
    public class clsStokFisiIslemleri
    {
        /// <summary>
        /// The constructor is public, so callers can create their own instances beside Instance.
        /// Because the class keeps no state, such instances behave the same as the shared one.
        /// </summary>
        public clsStokFisiIslemleri() { }

        /// <summary>
        /// Lazy&lt;T&gt; built from a factory alone uses thread-safe creation, so the first read of
        /// Instance from any thread builds one object, and every later read returns that same
        /// object.
        /// </summary>
        static Lazy<clsStokFisiIslemleri> lazy = new Lazy<clsStokFisiIslemleri>(() => new clsStokFisiIslemleri());

        public static clsStokFisiIslemleri Instance
        {
            get { return lazy.Value; }
        }

        /// <summary>
        /// Returns the next STI number among TUR = 7 headers. SUBSTRING takes the six characters
        /// after the prefix, and the query adds 1. STR pads the result to width 6 with spaces, and
        /// REPLACE turns those spaces into zeros. For example, a MAX of STI000041 gives 41, then
        /// 42, then '    42', then STI000042. MAX compares strings, which matches numeric order
        /// only while every stored number keeps the same six-digit width.
        /// </summary>
        internal string YeniFisNo()
        {
            // MAX with no GROUP BY always yields exactly one row, so the scalar is always present.
            // When no header matches, MAX is NULL, the whole concatenation becomes NULL, and
            // ISNULL returns the first number, STI000001.
            return MyConnect.Instance.ExecuteScalar(clsGenel.MyConnect,
                   $"SELECT ISNULL('STI'+REPLACE(STR(CONVERT(int, SUBSTRING(MAX(FIS_NO),4,6))+1,6),' ','0'),'STI000001') from LANRERO_{clsGenel.User.firmaBilgileri.FirmaKodu}_FBASLIK " +
                   $"WHERE TUR = 7 AND FIS_NO LIKE 'STI%'").ToString();
        }

        /// <summary>
        /// Same scheme as YeniFisNo, with the DVR prefix among TUR = 1 headers. A DVR number stored
        /// under any other TUR value is not counted here.
        /// </summary>
        internal string YeniDevirFisNo()
        {
            return MyConnect.Instance.ExecuteScalar(clsGenel.MyConnect,
                $"SELECT ISNULL('DVR'+REPLACE(STR(CONVERT(int, SUBSTRING(MAX(FIS_NO),4,6))+1,6),' ','0'),'DVR000001') from LANRERO_{clsGenel.User.firmaBilgileri.FirmaKodu}_FBASLIK " +
                $"WHERE TUR = 1 AND FIS_NO LIKE 'DVR%'").ToString();
        }

        /// <summary>
        /// Same scheme for URT numbers among TUR = 2 headers. On an empty match it starts at
        /// URT000001.
        /// </summary>
        internal string YeniUretimFisNo()
        {
            return MyConnect.Instance.ExecuteScalar(clsGenel.MyConnect,
                $"SELECT ISNULL('URT'+REPLACE(STR(CONVERT(int, SUBSTRING(MAX(FIS_NO),4,6))+1,6),' ','0'),'URT000001') from LANRERO_{clsGenel.User.firmaBilgileri.FirmaKodu}_FBASLIK " +
                $"WHERE TUR = 2 AND FIS_NO LIKE 'URT%'").ToString();
        }

        /// <summary>
        /// Same scheme for FRF numbers among TUR = 5 headers. The LIKE filter keeps headers of that
        /// type with other prefixes out of MAX.
        /// </summary>
        internal string YeniFireFisNo()
        {
            return MyConnect.Instance.ExecuteScalar(clsGenel.MyConnect,
                $"SELECT ISNULL('FRF'+REPLACE(STR(CONVERT(int, SUBSTRING(MAX(FIS_NO),4,6))+1,6),' ','0'),'FRF000001') from LANRERO_{clsGenel.User.firmaBilgileri.FirmaKodu}_FBASLIK " +
                $"WHERE TUR = 5 AND FIS_NO LIKE 'FRF%'").ToString();
        }

        /// <summary>
        /// Same scheme for ATP numbers among TUR = 5152 headers. Each prefix keeps its own count,
        /// so an ATP number never advances the STI count.
        /// </summary>
        internal string YeniAmbarTransferFisNo()
        {
            return MyConnect.Instance.ExecuteScalar(clsGenel.MyConnect,
                $"SELECT ISNULL('ATP'+REPLACE(STR(CONVERT(int, SUBSTRING(MAX(FIS_NO),4,6))+1,6),' ','0'),'ATP000001') from LANRERO_{clsGenel.User.firmaBilgileri.FirmaKodu}_FBASLIK " +
                $"WHERE TUR = 5152 AND FIS_NO LIKE 'ATP%'").ToString();
        }

        /// <summary>
        /// Writes slip gelen and returns its new header ID, or 0 when any stage fails. The header
        /// insert sets gelen.ID. When the method returns 0 after the header was written, gelen.ID
        /// still holds the deleted header's ID. The method fills in GUI_ID on the caller's line
        /// objects that lack one.
        /// </summary>
        internal int FisEkle(clsFisB gelen)
        {
            // An ID of zero or less means no link, so these columns store NULL rather than 0.
            var pCARI_ID = gelen.CARI_ID > 0 ? (object)gelen.CARI_ID : DBNull.Value;
            // The project ID is stored in the KATEGORI_ID column. The same zero-to-NULL rule
            // applies.
            var pKATEGORI_ID = gelen.PROJE_ID > 0 ? (object)gelen.PROJE_ID : DBNull.Value;
            var pSEVKIYAT_ID = gelen.SEVKIYAT_ID > 0 ? (object)gelen.SEVKIYAT_ID : DBNull.Value;
            var pAMBAR_ID2 = gelen.AMBAR_ID2 > 0 ? (object)gelen.AMBAR_ID2 : DBNull.Value;
            var pURETIM_ID = gelen.UretimID > 0 ? (object)gelen.UretimID : DBNull.Value;
            // DateTime.MinValue means no reserve date and becomes NULL. This value is also reused
            // as REZERV_TARIHI on every line below.
            var pREZERV_TARIHI = gelen.RezervTarihi == DateTime.MinValue ? DBNull.Value : (object)gelen.RezervTarihi;

            // The header is inserted on its own, outside the line transaction, so every failure
            // path later has to delete it by hand. SCOPE_IDENTITY returns the identity created by
            // this same batch. GONDERI_ZAMANI takes the server time and not a value from gelen.
            gelen.ID = MyConnect.Instance.ExecuteScalar_Int(clsGenel.MyConnect, $@"INSERT INTO LANRERO_{clsGenel.User.firmaBilgileri.FirmaKodu}_FBASLIK (CARI_ID, SEVKIYAT_ID, FIS_NO, BELGE_NO, ACIKLAMASI, TARIH, SAAT, AMBAR_ID1,
AMBAR_ID2, TUR, MUSTERI_SIPARIS_NO, TESLIM_TARIHI, EKLEYEN_ID, EKLEYEN_TARIHI, EKLEYEN_SAATI, TOPLAM, EKSTRALAR_TOPLAMI, GENEL_TOPLAM, KDV_TUTAR, NET_, URETIM_ID, REZERV_TARIHI,
KATEGORI_ID, FATURA_ID, KUR_ID, KUR_BILGISI, GONDERI_ZAMANI) 
VALUES (@CARI_ID, @SEVKIYAT_ID, @FIS_NO, @BELGE_NO, @ACIKLAMASI, @TARIH, @SAAT, @AMBAR_ID1, @AMBAR_ID2, @TUR, @MUSTERI_SIPARIS_NO, @TESLIM_TARIHI, @EKLEYEN_ID, @EKLEYEN_TARIHI, @EKLEYEN_SAATI, @TOPLAM, @EKSTRALAR_TOPLAMI, @GENEL_TOPLAM, @KDV_TUTAR, @NET_, @URETIM_ID, @REZERV_TARIHI,
@KATEGORI_ID, @FATURA_ID, @KUR_ID, @KUR_BILGISI, GETDATE()); SELECT SCOPE_IDENTITY()",
                         komutArgumanlari: new MyConnect.KomutArgumanlari[] {
                        new MyConnect.KomutArgumanlari{ ParametreAdi="@CARI_ID", Parametre= pCARI_ID },
                        new MyConnect.KomutArgumanlari{ ParametreAdi="@SEVKIYAT_ID", Parametre= pSEVKIYAT_ID },
                        new MyConnect.KomutArgumanlari{ ParametreAdi="@FIS_NO", Parametre=gelen.FIS_NO },
                        new MyConnect.KomutArgumanlari{ ParametreAdi="@BELGE_NO", Parametre=gelen.BELGE_NO },
                        new MyConnect.KomutArgumanlari{ ParametreAdi="@ACIKLAMASI", Parametre=gelen.ACIKLAMASI },
                        new MyConnect.KomutArgumanlari{ ParametreAdi="@TARIH", Parametre=gelen.TARIH },
                        new MyConnect.KomutArgumanlari{ ParametreAdi="@SAAT", Parametre=gelen.SAAT },
                        new MyConnect.KomutArgumanlari{ ParametreAdi="@AMBAR_ID1", Parametre=gelen.AMBAR_ID1 },
                        new MyConnect.KomutArgumanlari{ ParametreAdi="@AMBAR_ID2", Parametre=pAMBAR_ID2 },
                        new MyConnect.KomutArgumanlari{ ParametreAdi="@TUR", Parametre=gelen.TUR },
                        new MyConnect.KomutArgumanlari{ ParametreAdi="@MUSTERI_SIPARIS_NO", Parametre=gelen.MUSTERI_SIPARIS_NO },
                        new MyConnect.KomutArgumanlari{ ParametreAdi="@TESLIM_TARIHI", Parametre=gelen.TESLIM_TARIHI },
                        new MyConnect.KomutArgumanlari{ ParametreAdi="@EKLEYEN_ID", Parametre=gelen.EKLEYEN_ID },
                        new MyConnect.KomutArgumanlari{ ParametreAdi="@EKLEYEN_TARIHI", Parametre = gelen.EKLEYEN_TARIHI },
                        new MyConnect.KomutArgumanlari{ ParametreAdi="@EKLEYEN_SAATI", Parametre = gelen.EKLEYEN_SAATI },
                        new MyConnect.KomutArgumanlari{ ParametreAdi="@TOPLAM", Parametre = gelen.Toplam },
                        new MyConnect.KomutArgumanlari{ ParametreAdi="@EKSTRALAR_TOPLAMI", Parametre = gelen.EkstralarToplam },
                        new MyConnect.KomutArgumanlari{ ParametreAdi="@GENEL_TOPLAM", Parametre = gelen.GenelToplam },
                        new MyConnect.KomutArgumanlari{ ParametreAdi="@KDV_TUTAR", Parametre = gelen.KdvToplam },
                        new MyConnect.KomutArgumanlari{ ParametreAdi="@NET_", Parametre = gelen.Net },
                        new MyConnect.KomutArgumanlari{ ParametreAdi="@URETIM_ID", Parametre = pURETIM_ID },
                        new MyConnect.KomutArgumanlari{ ParametreAdi="@REZERV_TARIHI", Parametre = pREZERV_TARIHI },
                        new MyConnect.KomutArgumanlari{ ParametreAdi="@KATEGORI_ID", Parametre = pKATEGORI_ID },
                        new MyConnect.KomutArgumanlari{ ParametreAdi="@FATURA_ID", Parametre = gelen.FaturaID},
                        new MyConnect.KomutArgumanlari{ ParametreAdi="@KUR_ID", Parametre = gelen.KurID},
                        new MyConnect.KomutArgumanlari{ ParametreAdi="@KUR_BILGISI", Parametre = gelen.KurDegeri},
                     });

            // A zero ID means the header insert gave no identity. The method stops here, before
            // any line is queued or written.
            if (gelen.ID == 0)
                return 0;

            // Collects one insert per stored line. All of them run in a single transaction, so
            // either all lines are written or none are.
            List<MyConnect.TransacsionArgumanlari> TransArguman = new List<MyConnect.TransacsionArgumanlari>();
            // Declared once and reassigned on each pass, so every line gets its own NULL-or-date
            // value.
            object teslimTarihi;

            // Lines with no item, hidden lines (visi false), and lines with a quantity of zero or
            // less are skipped without notice. ToList fixes the set before the loop, which also
            // sets GUI_ID on the items it visits.
            foreach (var item in gelen.Satirlar.Where(x => x.ItemID != 0 && x.visi == true && x.Miktar > 0).ToList())
            {
                // The line's own delivery date follows the same MinValue-to-NULL rule as the
                // header's reserve date.
                teslimTarihi = item.TeslimTarihi == DateTime.MinValue ? DBNull.Value : (object)item.TeslimTarihi;
                var _Arguman = new List<MyConnect.KomutArgumanlari>();
                // Links each line to the header ID that SCOPE_IDENTITY just returned.
                _Arguman.Add(new MyConnect.KomutArgumanlari { ParametreAdi = "@BASLIK_ID", Parametre = gelen.ID });

                // Each link ID below follows the same rule: a value of 0 becomes NULL, and any
                // other value is stored as given.
                if (item.SIPARIS_SATIR_ID == 0)
                    _Arguman.Add(new MyConnect.KomutArgumanlari { ParametreAdi = "@SIPARIS_SATIR_ID", Parametre = DBNull.Value });
                else
                    _Arguman.Add(new MyConnect.KomutArgumanlari { ParametreAdi = "@SIPARIS_SATIR_ID", Parametre = item.SIPARIS_SATIR_ID });

                // For UretimTuketim slips, SIPARIS_BASLIK_ID is stored as NULL even when the line
                // carries an order header ID.
                if (item.SIPARIS_BASLIK_ID == 0 || gelen.TUR == (int)FisTipi.UretimTuketim)
                    _Arguman.Add(new MyConnect.KomutArgumanlari { ParametreAdi = "@SIPARIS_BASLIK_ID", Parametre = DBNull.Value });
                else
                    _Arguman.Add(new MyConnect.KomutArgumanlari { ParametreAdi = "@SIPARIS_BASLIK_ID", Parametre = item.SIPARIS_BASLIK_ID });

                if (item.KonsinyeS_ID == 0)
                    _Arguman.Add(new MyConnect.KomutArgumanlari { ParametreAdi = "@KONSINYE_SATIR_ID", Parametre = DBNull.Value });
                else
                    _Arguman.Add(new MyConnect.KomutArgumanlari { ParametreAdi = "@KONSINYE_SATIR_ID", Parametre = item.KonsinyeS_ID });

                if (item.KonsinyeB_ID == 0)
                    _Arguman.Add(new MyConnect.KomutArgumanlari { ParametreAdi = "@KONSINYE_BASLIK_ID", Parametre = DBNull.Value });
                else
                    _Arguman.Add(new MyConnect.KomutArgumanlari { ParametreAdi = "@KONSINYE_BASLIK_ID", Parametre = item.KonsinyeB_ID });

                // Line TURU depends on the header type. An AmbarTransfer slip writes its lines as
                // KonsinyeCikis. A TeklifSiparisTransferFormu slip writes the line's
                // SIPARIS_BASLIK_ID into TURU. Every other type copies gelen.TUR.
                if (gelen.TUR == (int)FisTipi.AmbarTransfer)
                    _Arguman.Add(new MyConnect.KomutArgumanlari { ParametreAdi = "@TURU", Parametre = (int)FisTipi.KonsinyeCikis });
                else if (gelen.TUR == (int)FisTipi.TeklifSiparisTransferFormu)
                    _Arguman.Add(new MyConnect.KomutArgumanlari { ParametreAdi = "@TURU", Parametre = item.SIPARIS_BASLIK_ID });
                else
                    _Arguman.Add(new MyConnect.KomutArgumanlari { ParametreAdi = "@TURU", Parametre = gelen.TUR });


                // Delivery-note links use the same zero-to-NULL rule.
                if (item.IrsaliyeS_ID == 0)
                    _Arguman.Add(new MyConnect.KomutArgumanlari { ParametreAdi = "@IRSALIYE_SATIR_ID", Parametre = DBNull.Value });
                else
                    _Arguman.Add(new MyConnect.KomutArgumanlari { ParametreAdi = "@IRSALIYE_SATIR_ID", Parametre = item.IrsaliyeS_ID });

                // Same rule for the delivery-note header link.
                if (item.IrsaliyeB_ID == 0)
                    _Arguman.Add(new MyConnect.KomutArgumanlari { ParametreAdi = "@IRSALIYE_BASLIK_ID", Parametre = DBNull.Value });
                else
                    _Arguman.Add(new MyConnect.KomutArgumanlari { ParametreAdi = "@IRSALIYE_BASLIK_ID", Parametre = item.IrsaliyeB_ID });

                // Same rule for the reserve line link.
                if (item.RezervS_ID == 0)
                    _Arguman.Add(new MyConnect.KomutArgumanlari { ParametreAdi = "@REZERV_SATIR_ID", Parametre = DBNull.Value });
                else
                    _Arguman.Add(new MyConnect.KomutArgumanlari { ParametreAdi = "@REZERV_SATIR_ID", Parametre = item.RezervS_ID });

                // Same rule for the reserve header link.
                if (item.RezervB_ID == 0)
                    _Arguman.Add(new MyConnect.KomutArgumanlari { ParametreAdi = "@REZERV_BASLIK_ID", Parametre = DBNull.Value });
                else
                    _Arguman.Add(new MyConnect.KomutArgumanlari { ParametreAdi = "@REZERV_BASLIK_ID", Parametre = item.RezervB_ID });

                // GUI_ID is the key that the serial/lot pass uses, together with BASLIK_ID, to
                // find each line's new ID. It must therefore be set here, before the insert, and
                // kept on the item. Two lines of one slip with the same GUI_ID would make that
                // lookup match more than one row.
                if (item.GUI_ID._ToStringIsEmpty())
                    item.GUI_ID = Guid.NewGuid().ToString();

                // Stores the GUI_ID from the caller's line, or the one just created.
                _Arguman.Add(new MyConnect.KomutArgumanlari { ParametreAdi = "@GUI_ID", Parametre = item.GUI_ID });
                _Arguman.Add(new MyConnect.KomutArgumanlari { ParametreAdi = "@ITEM_ID", Parametre = item.ItemID });
                // Every line takes the header's first warehouse. AMBAR_ID2 is stored on the header
                // only.
                _Arguman.Add(new MyConnect.KomutArgumanlari { ParametreAdi = "@AMBAR_ID", Parametre = gelen.AMBAR_ID1 });
                _Arguman.Add(new MyConnect.KomutArgumanlari { ParametreAdi = "@BIRIM_ID", Parametre = item.BirimID });
                // Quantity goes in as given. Only values above zero pass the filter.
                _Arguman.Add(new MyConnect.KomutArgumanlari { ParametreAdi = "@MIKTAR", Parametre = item.Miktar });
                // The loaded quantity always starts at 0 when a line is created.
                _Arguman.Add(new MyConnect.KomutArgumanlari { ParametreAdi = "@YUKLENEN_MIKTAR", Parametre = 0 });
                // Unit price, discount type, VAT rate, VAT amount and total are copied from the
                // line as they are. None of them is recomputed here.
                _Arguman.Add(new MyConnect.KomutArgumanlari { ParametreAdi = "@BIRIM_FIYAT", Parametre = item.Fiyat });
                _Arguman.Add(new MyConnect.KomutArgumanlari { ParametreAdi = "@INDIRIM_TURU", Parametre = item.IndirimCesidi });
                _Arguman.Add(new MyConnect.KomutArgumanlari { ParametreAdi = "@KDV_ORAN", Parametre = item.KdvOran });
                _Arguman.Add(new MyConnect.KomutArgumanlari { ParametreAdi = "@KDV_TUTAR", Parametre = item.KdvTutar });
                _Arguman.Add(new MyConnect.KomutArgumanlari { ParametreAdi = "@TUTAR", Parametre = item.Tutar });
                _Arguman.Add(new MyConnect.KomutArgumanlari { ParametreAdi = "@MUSTERI_STOK_KODU", Parametre = item.MusteriStokKodu });
                _Arguman.Add(new MyConnect.KomutArgumanlari { ParametreAdi = "@TESLIM_TARIHI", Parametre = teslimTarihi });
                // The line's own serial/lot text. The detailed serial/lot rows are written later,
                // in the second transaction.
                _Arguman.Add(new MyConnect.KomutArgumanlari { ParametreAdi = "@SERI_LOT", Parametre = item.SeriLot });
                // SATIR_NO is taken from the caller as it is. Lines skipped by the filter are not
                // renumbered, so gaps can remain.
                _Arguman.Add(new MyConnect.KomutArgumanlari { ParametreAdi = "@SATIR_NO", Parametre = item.SATIR_NO });
                // The header's reserve date, computed before the header insert.
                _Arguman.Add(new MyConnect.KomutArgumanlari { ParametreAdi = "@REZERV_TARIHI", Parametre = pREZERV_TARIHI });
                // ADET_GRAMI, LOT_NO and SATIR_REFERANSI always start as 0 or empty text on a new
                // line.
                _Arguman.Add(new MyConnect.KomutArgumanlari { ParametreAdi = "@ADET_GRAMI", Parametre = 0 });
                _Arguman.Add(new MyConnect.KomutArgumanlari { ParametreAdi = "@LOT_NO", Parametre = "" });
                _Arguman.Add(new MyConnect.KomutArgumanlari { ParametreAdi = "@INDIRIM", Parametre = item.Indirim });
                _Arguman.Add(new MyConnect.KomutArgumanlari { ParametreAdi = "@SATIR_REFERANSI", Parametre = "" });
                // The two multipliers come from the line unchanged.
                _Arguman.Add(new MyConnect.KomutArgumanlari { ParametreAdi = "@CARPAN1", Parametre = item.Carpan1 });
                _Arguman.Add(new MyConnect.KomutArgumanlari { ParametreAdi = "@CARPAN2", Parametre = item.Carpan2 });

                // The command text is the same for every line. Only the parameter array differs
                // from one queued command to the next.
                TransArguman.Add(new MyConnect.TransacsionArgumanlari
                {
                    KomtTipi = CommandType.Text,
                    Komut = $@"INSERT INTO LANRERO_{clsGenel.User.firmaBilgileri.FirmaKodu}_FSATIR
 (BASLIK_ID, SIPARIS_SATIR_ID, TURU, ITEM_ID, BIRIM_ID, MIKTAR, YUKLENEN_MIKTAR, BIRIM_FIYAT, INDIRIM_TURU, INDIRIM, KDV_ORAN, KDV_TUTAR,
TUTAR, MUSTERI_STOK_KODU, TESLIM_TARIHI, AMBAR_ID, SERI_LOT, SATIR_NO, KONSINYE_SATIR_ID, KONSINYE_BASLIK_ID, REZERV_TARIHI, SIPARIS_BASLIK_ID,
IRSALIYE_SATIR_ID, IRSALIYE_BASLIK_ID, REZERV_SATIR_ID, REZERV_BASLIK_ID, ADET_GRAMI, LOT_NO, SATIR_REFERANSI, CARPAN1, CARPAN2, GUI_ID) 
VALUES (@BASLIK_ID, @SIPARIS_SATIR_ID, @TURU, @ITEM_ID, @BIRIM_ID, @MIKTAR, @YUKLENEN_MIKTAR, @BIRIM_FIYAT, @INDIRIM_TURU, @INDIRIM, @KDV_ORAN, @KDV_TUTAR,
@TUTAR, @MUSTERI_STOK_KODU, @TESLIM_TARIHI, @AMBAR_ID, @SERI_LOT, @SATIR_NO, @KONSINYE_SATIR_ID, @KONSINYE_BASLIK_ID, @REZERV_TARIHI,@SIPARIS_BASLIK_ID, @IRSALIYE_SATIR_ID, 
@IRSALIYE_BASLIK_ID, @REZERV_SATIR_ID, @REZERV_BASLIK_ID, @ADET_GRAMI, @LOT_NO, @SATIR_REFERANSI, @CARPAN1, @CARPAN2, @GUI_ID)",
                    KomutArgumanDizisi = _Arguman.ToArray()
                });

                // ToArray has already copied the parameters into the queued command, so dropping
                // the list reference leaves that command unchanged.
                _Arguman = null;

            }
            // Runs every line insert as one transaction. The boolean result decides between the
            // serial/lot pass and the cleanup in the else branch. Any error is left in
            // MyConnect.Instance.exp through the ref argument.
            if (MyConnect.Instance.ExecuteNonQuery_WithTransaction(clsGenel.MyConnect, ref MyConnect.Instance.exp, TransArguman.ToArray()))
            {
                // A new list collects the serial/lot rows below for the second transaction.
                TransArguman = null;
                TransArguman = new List<MyConnect.TransacsionArgumanlari>();

                // Set when any serial/lot entry cannot find its stored line. The flag is checked
                // before the second transaction runs, and it does not stop the loop.
                bool satirBulunamadi = false;
                // Only the lines stored above (same filter) that have serial/lot entries are
                // visited, so each finds its SATIR_ID.
                foreach (var item in gelen.Satirlar.Where(x => x.ItemID != 0 && x.visi == true && x.Miktar > 0 && x.SeriLotlar != null && x.SeriLotlar.Count > 0).ToList())
                {

                    // Each serial/lot entry of a line becomes its own SERILOT row.
                    foreach (var seriLot in item.SeriLotlar)
                    {


                        // The serial TURU swaps AmbarTransfer for KonsinyeCikis, as the lines do.
                        // Unlike the lines, a TeklifSiparisTransferFormu slip keeps gelen.TUR here
                        // and does not take the order header ID.
                        var turu = gelen.TUR == (int)FisTipi.AmbarTransfer ? (int)FisTipi.KonsinyeCikis : gelen.TUR;
                        // G_C is stored as the negation of this flag. For example, a Giris slip
                        // gives toplamdir_ true and G_C 0, while an AmbarTransfer slip, recorded
                        // as KonsinyeCikis, gives G_C 1. The lot balance query in IrsaliyeYazdir
                        // adds G_C = 0 rows and subtracts G_C = 1 rows.
                        bool toplamdir_ = (turu == (int)FisTipi.Giris ||
                                             turu == (int)FisTipi.Cikis ||
                                             turu == (int)FisTipi.TeklifSiparisTransferFormu ||
                                             turu == (int)FisTipi.Proje ||
                                             turu == (int)FisTipi.Siparis);

                        // Reads the line ID committed by the first transaction, keyed by header ID
                        // and GUI_ID. The lookup runs once per serial entry, so a line with three
                        // entries is looked up three times.
                        var SATIR_ID = MyConnect.Instance.ExecuteScalar_Int(clsGenel.MyConnect, $@"SELECT ID FROM LANRERO_{clsGenel.User.firmaBilgileri.FirmaKodu}_FSATIR WHERE BASLIK_ID = {gelen.ID} AND GUI_ID = @GUI_ID",
                            komutArgumanlari: new MyConnect.KomutArgumanlari[] {
                                new MyConnect.KomutArgumanlari { ParametreAdi="@GUI_ID", Parametre = item.GUI_ID }
                            });
                        // With SATIR_ID at 0, the insert is still queued below, but the flag keeps
                        // the second transaction from running and leads to cleanup.
                        if (SATIR_ID == 0) satirBulunamadi = true;

                        // Each serial/lot row stores the length from ReelBoy and its own piece
                        // count. Width, diameter and the other measures are written as 0, SKT is
                        // set to the server time, and the barcode is left empty. The rows are
                        // written together by the transaction below.
                        TransArguman.Add(new MyConnect.TransacsionArgumanlari { KomtTipi = CommandType.Text, Komut = $@"INSERT INTO LANRERO_{clsGenel.User.firmaBilgileri.FirmaKodu}_SERILOT (TURU, SATIR_ID, ITEM_ID, BIRIM_ID, MIKTAR, LOT_NO, ACIKLAMA, SKT, BARKOD_NO,
AMBAR_ID, BOY, EN_ET, CAP_KALINLIK, TAH_MIKTAR, REEL_MIKTAR, G_C,ADET) 
VALUES (@TURU, @SATIR_ID, @ITEM_ID, @BIRIM_ID, @MIKTAR, @LOT_NO, @ACIKLAMA, GETDATE(), '', @AMBAR_ID, @BOY, @EN_ET, @CAP_KALINLIK, @TAH_MIKTAR, @REEL_MIKTAR, @G_C,@ADET)",
                            KomutArgumanDizisi = new MyConnect.KomutArgumanlari[] {
                                new MyConnect.KomutArgumanlari { ParametreAdi="@TURU", Parametre = turu },
                                new MyConnect.KomutArgumanlari { ParametreAdi="@SATIR_ID", Parametre = SATIR_ID },
                                new MyConnect.KomutArgumanlari { ParametreAdi="@ITEM_ID", Parametre = item.ItemID },
                                new MyConnect.KomutArgumanlari { ParametreAdi="@BIRIM_ID", Parametre = item.BirimID },
                                new MyConnect.KomutArgumanlari { ParametreAdi="@MIKTAR", Parametre = seriLot.Miktar },
                                new MyConnect.KomutArgumanlari { ParametreAdi="@LOT_NO", Parametre = seriLot.LotNo },
                                new MyConnect.KomutArgumanlari { ParametreAdi="@ACIKLAMA", Parametre = seriLot.Aciklama._ToString() },
                                new MyConnect.KomutArgumanlari { ParametreAdi="@AMBAR_ID", Parametre = gelen.AMBAR_ID1 },
                                new MyConnect.KomutArgumanlari { ParametreAdi="@BOY", Parametre = seriLot.ReelBoy },
                                new MyConnect.KomutArgumanlari { ParametreAdi="@EN_ET", Parametre = 0 },
                                new MyConnect.KomutArgumanlari { ParametreAdi="@CAP_KALINLIK", Parametre = 0 },
                                new MyConnect.KomutArgumanlari { ParametreAdi="@TAH_MIKTAR", Parametre = 0 },
                                new MyConnect.KomutArgumanlari { ParametreAdi="@G_C", Parametre = !toplamdir_ },
                                new MyConnect.KomutArgumanlari { ParametreAdi="@REEL_MIKTAR", Parametre = 0 },
                                new MyConnect.KomutArgumanlari { ParametreAdi="@ADET", Parametre = seriLot.Adet }
                            } });
                    }
                }

                // Only after this call succeeds is the header flagged AKTARILSIN = 1 and its ID
                // returned. A failure, or a line whose ID was not found, leaves the flag unset and
                // deletes the slip.
                if (!satirBulunamadi && MyConnect.Instance.ExecuteNonQuery_WithTransaction(clsGenel.MyConnect, ref MyConnect.Instance.exp, TransArguman.ToArray()))
                {
                    // The serial/lot commands have run, so the list is no longer needed.
                    TransArguman = null;
                    // This update runs outside both transactions, and its result is not checked.
                    // The header ID is returned whether or not the flag was written.
                    MyConnect.Instance.ExecuteNonQuery(clsGenel.MyConnect, $@"UPDATE LANRERO_{clsGenel.User.firmaBilgileri.FirmaKodu}_FBASLIK SET AKTARILSIN = 1 WHERE ID = {gelen.ID}");

                    // Success: the caller receives the header ID, which also remains in gelen.ID.
                    return gelen.ID;
                }
                else
                {
                    // exp is saved before the cleanup deletes and written back afterwards. The
                    // caller therefore sees the value from the failed step, whatever the deletes
                    // leave in exp.
                    Exception takipMesaj = MyConnect.Instance.exp;

                    // Deletes child rows before the header, in the order EKSTRALAR, FSATIR, then
                    // FBASLIK. SERILOT rows are not touched here.
                    MyConnect.Instance.ExecuteNonQuery(clsGenel.MyConnect, $@"DELETE FROM LANRERO_{clsGenel.User.firmaBilgileri.FirmaKodu}_EKSTRALAR WHERE FIS_ID = {gelen.ID}");
                    MyConnect.Instance.ExecuteNonQuery(clsGenel.MyConnect, $@"DELETE FROM LANRERO_{clsGenel.User.firmaBilgileri.FirmaKodu}_FSATIR WHERE BASLIK_ID = {gelen.ID}");
                    MyConnect.Instance.ExecuteNonQuery(clsGenel.MyConnect, $@"DELETE FROM LANRERO_{clsGenel.User.firmaBilgileri.FirmaKodu}_FBASLIK WHERE ID = {gelen.ID}");

                    // Puts back the exp value saved before the deletes.
                    MyConnect.Instance.exp = takipMesaj;
                    // Returns 0 and leaves gelen.ID holding the deleted header's ID.
                    return 0;
                }
            }
            else
            {
                // The line transaction failed, so only the header committed on its own remains. It
                // is saved along the same exp path as the other failure branch.
                Exception takipMesaj = MyConnect.Instance.exp;

                // Deletes lines and then the header. EKSTRALAR is not cleared on this path.
                MyConnect.Instance.ExecuteNonQuery(clsGenel.MyConnect, $@"DELETE FROM LANRERO_{clsGenel.User.firmaBilgileri.FirmaKodu}_FSATIR WHERE BASLIK_ID = {gelen.ID}");
                MyConnect.Instance.ExecuteNonQuery(clsGenel.MyConnect, $@"DELETE FROM LANRERO_{clsGenel.User.firmaBilgileri.FirmaKodu}_FBASLIK WHERE ID = {gelen.ID}");

                // Restores the error from the failed line transaction before returning 0.
                MyConnect.Instance.exp = takipMesaj;
                return 0;
            }
        }


        /// <summary>
        /// Prints delivery slip fisID and adds Not as the notes text. Only the welleto and sydefen
        /// values of SecilenFirma print anything. For any other value the method returns without
        /// showing a report.
        /// </summary>
        internal void IrsaliyeYazdir(int fisID, string Not)
        {

            // Both branches run the same queries and the same row mapping, and differ only in the
            // report class.
            if (clsGenel.SecilenFirma == clsGenel.FirmaSecimi.welleto)
            {
                var rapor = new rptTelritroSevkiyatFisi();
                // The warehouse label shows the current user's title.
                rapor.lblDepocu.Text = clsGenel.User.UNVAN;

                // Header query for the slip. fisID is written into the SQL as an integer. The LEFT
                // JOIN keeps the slip when it has no customer, and _ToString then gives empty
                // texts.
                foreach (DataRow item in MyConnect.Instance.ExecuteReader(clsGenel.MyConnect, $"SELECT FB.FIS_NO, FB.TARIH, CR.ACIKLAMASI," +
                       $"CR.ADRES, CR.TELEFON1, GONDERI_ZAMANI FROM LANRERO_{clsGenel.User.firmaBilgileri.FirmaKodu}_FBASLIK AS FB " +
                       $"LEFT OUTER JOIN LANRERO_{clsGenel.User.firmaBilgileri.FirmaKodu}_CARILER AS CR ON FB.CARI_ID = CR.ID " +
                       $"WHERE FB.ID = {fisID}").Rows)
                {
                    // GONDERI_ZAMANI appears twice: once as a date and once as its short time
                    // string. The sixth and ninth fields are left empty.
                    rapor.dtsSiparisBasimi1.dtSiparis.AdddtSiparisRow(item[0]._ToString(), item[1]._ToDateTimeR(), item[2]._ToString(),
                        item[3]._ToString(), item[4]._ToString(), "", item[5]._ToDateTimeR(), item[5]._ToDateTimeR().ToShortTimeString(), "");
                }

                // satir numbers report rows from 1 in query order. A line with several serial
                // records takes several numbers.
                int satir = 1;
                // Stays empty until an order's creator name is found. That keeps the lookup below
                // from running on every row.
                string Sorumlu = "";
                rapor.lblNotlar.Text = Not;

                // Gives one report row per serial/lot record of each line; a line with no SERILOT
                // rows still gives one row with NULL lengths and the line's own quantity. For a
                // piece cut from an entry serial, KALAN BOY is the entry length minus the sum of
                // length times piece count over all pieces cut from it, where a NULL count means 1.
                // For example, an entry length of 6000 with cuts of 1000 x 2 and 500 x NULL gives
                // 6000 - 2000 - 500 = 3500.
                string sql = $@"SELECT SK.ACIKLAMA, MZ.KALITE, MZ.YUZEY, MN.ACIKLAMA, MZ.CAP_KALINLIK, MZ.EN_ET, ST.BOY, ISNULL(ST.MIKTAR, FS.MIKTAR), TD.ACIKLAMA, ST.LOT_NO,
CASE WHEN ST.GIRIS_SERI_ID IS NULL THEN ST.BOY ELSE 
(SELECT ST1.BOY-SUM(ST2.BOY * ISNULL(ST2.ADET,1)) FROM LANRERO_{clsGenel.User.firmaBilgileri.FirmaKodu}_SERILOT AS ST1 
LEFT OUTER JOIN LANRERO_{clsGenel.User.firmaBilgileri.FirmaKodu}_SERILOT AS ST2 ON ST1.ID= ST2.GIRIS_SERI_ID WHERE ST1.ID = ST.GIRIS_SERI_ID GROUP BY ST1.BOY) END [KALAN BOY],
FS.SIPARIS_BASLIK_ID,ST.ADET
FROM LANRERO_{clsGenel.User.firmaBilgileri.FirmaKodu}_FSATIR AS FS 
LEFT OUTER JOIN LANRERO_{clsGenel.User.firmaBilgileri.FirmaKodu}_MALZEME AS MZ ON FS.ITEM_ID = MZ.ID 
LEFT OUTER JOIN LANRERO_{clsGenel.User.firmaBilgileri.FirmaKodu}_KATEGORI AS SK ON MZ.SEKIL_ID=SK.ID
LEFT OUTER JOIN LANRERO_{clsGenel.User.firmaBilgileri.FirmaKodu}_KATEGORI AS MN ON MZ.MENSEI_ID=MN.ID
LEFT OUTER JOIN LANRERO_{clsGenel.User.firmaBilgileri.FirmaKodu}_SERILOT AS ST ON FS.ID = ST.SATIR_ID
LEFT OUTER JOIN LANRERO_{clsGenel.User.firmaBilgileri.FirmaKodu}_KATEGORI AS TD ON TD.ID = MZ.TEDARIKCI_ID
WHERE FS.BASLIK_ID = {fisID}";
                // Each result row becomes one report row. Column 6 is the serial length, column 7
                // is the serial or line quantity, column 9 is the lot number, column 11 is the
                // order header, and column 12 is the piece count.
                foreach (DataRow item in MyConnect.Instance.ExecuteReader(clsGenel.MyConnect, sql).Rows)
                {

                    if (item[6]._ToDoubleR() == 0 && item[7]._ToDoubleR() == 0)
                        sql = $@"SELECT SK.ACIKLAMA, MZ.KALITE, MZ.YUZEY, MN.ACIKLAMA, MZ.CAP_KALINLIK, MZ.EN_ET, ST.BOY,FS.MIKTAR, TD.ACIKLAMA, ST.LOT_NO,
CASE WHEN ST.GIRIS_SERI_ID IS NULL THEN ST.BOY ELSE 
(SELECT ST1.BOY-SUM(ST2.BOY * ISNULL(ST2.ADET,1)) FROM LANRERO_{clsGenel.User.firmaBilgileri.FirmaKodu}_SERILOT AS ST1 
LEFT OUTER JOIN LANRERO_{clsGenel.User.firmaBilgileri.FirmaKodu}_SERILOT AS ST2 ON ST1.ID= ST2.GIRIS_SERI_ID WHERE ST1.ID = ST.GIRIS_SERI_ID GROUP BY ST1.BOY) END [KALAN BOY],
FS.SIPARIS_BASLIK_ID,ST.ADET
FROM LANRERO_{clsGenel.User.firmaBilgileri.FirmaKodu}_FSATIR AS FS 
LEFT OUTER JOIN LANRERO_{clsGenel.User.firmaBilgileri.FirmaKodu}_MALZEME AS MZ ON FS.ITEM_ID = MZ.ID 
LEFT OUTER JOIN LANRERO_{clsGenel.User.firmaBilgileri.FirmaKodu}_KATEGORI AS SK ON MZ.SEKIL_ID=SK.ID
LEFT OUTER JOIN LANRERO_{clsGenel.User.firmaBilgileri.FirmaKodu}_KATEGORI AS MN ON MZ.MENSEI_ID=MN.ID
LEFT OUTER JOIN LANRERO_{clsGenel.User.firmaBilgileri.FirmaKodu}_SERILOT AS ST ON FS.ID = ST.SATIR_ID
LEFT OUTER JOIN LANRERO_{clsGenel.User.firmaBilgileri.FirmaKodu}_KATEGORI AS TD ON TD.ID = MZ.TEDARIKCI_ID
WHERE FS.BASLIK_ID = {fisID}";

                    // Balance of the row's lot: the total of length times count over G_C = 0
                    // records minus the same total over G_C = 1 records. For example, 6000 in and
                    // 2500 out give 3500; with no G_C = 1 records yet it is the full incoming total.
                    // The query groups by ADET, so it assumes one ADET value per lot and direction.
                    var lotBakiyesi = MyConnect.Instance.ExecuteScalar_Decimal(clsGenel.MyConnect,
                        $@"SELECT(SUM(BOY) * ISNULL(ADET, 1)) - ISNULL((SELECT SUM(BOY) * ISNULL(ADET, 1) FROM LANRERO_{clsGenel.User.firmaBilgileri.FirmaKodu}_SERILOT ST
WHERE LOT_NO =@LOTNO AND G_C = 1 GROUP BY ADET), 0) 
 FROM LANRERO_{clsGenel.User.firmaBilgileri.FirmaKodu}_SERILOT ST1
WHERE LOT_NO =@LOTNO AND G_C = 0 GROUP BY ADET",
                        komutArgumanlari: new MyConnect.KomutArgumanlari[] {
                                new MyConnect.KomutArgumanlari{ ParametreAdi="@LOTNO", Parametre=item[9]._ToString() } })._ToDoubleR();

                    // The lot balance takes the place of the query's KALAN BOY column. A piece
                    // count that is NULL or 0 prints as 1, so a NULL ADET on a serial row shows as
                    // 1 piece.
                    rapor.dtsSiparisBasimi1.dtSatir.AdddtSatirRow(satir++, item[0]._ToString(), item[1]._ToString(), item[2]._ToString(), item[3]._ToString(),
                        item[4]._ToDoubleR(), item[5]._ToDoubleR(), item[6]._ToDoubleR(), item[7]._ToDoubleR(), item[8]._ToString(), item[9]._ToString(),
                        lotBakiyesi, item[12]._ToDoubleR() == 0 ? 1 : item[12]._ToDoubleR(), 0);

                    // The sales contact comes from the order header of the first row that yields a
                    // non-empty name. Rows without an order link, or with a creator without a
                    // title, leave Sorumlu empty, so the lookup runs again on the next row.
                    if (string.IsNullOrEmpty(Sorumlu))
                    {
                        // The order header ID from column 11 is written into the SQL as an
                        // integer.
                        Sorumlu = MyConnect.Instance.ExecuteScalar(clsGenel.MyConnect, $@"SELECT KL.UNVAN FROM LANRERO_{clsGenel.User.firmaBilgileri.FirmaKodu}_SIPARIS_B AS FB 
LEFT OUTER JOIN LANRERO_KULLANICILAR AS KL ON FB.EKLEYEN_ID = KL.ID
WHERE FB.ID = {item[11]._ToIntegerR()}").ToString();

                        // Index 0 exists only if the header query added a row, which requires
                        // fisID to be an existing header.
                        rapor.dtsSiparisBasimi1.dtSiparis[0].SatisSorumlusu = Sorumlu;
                    }
                }
                // Opens the preview after both the header table and the line table are filled.
                rapor.ShowPreviewDialog();
            }
            else if (clsGenel.SecilenFirma == clsGenel.FirmaSecimi.sydefen)
            {

                // Same flow as the welleto branch, using this report class.
                var rapor = new rptPeldanexSevkiyatFisi();
                // Shows the current user's title as the warehouse label.
                rapor.lblDepocu.Text = clsGenel.User.UNVAN;

                // Same header query as the welleto branch, for the same slip.
                foreach (DataRow item in MyConnect.Instance.ExecuteReader(clsGenel.MyConnect, $"SELECT FB.FIS_NO, FB.TARIH, CR.ACIKLAMASI," +
                    $"CR.ADRES, CR.TELEFON1, GONDERI_ZAMANI FROM LANRERO_{clsGenel.User.firmaBilgileri.FirmaKodu}_FBASLIK AS FB " +
                    $"LEFT OUTER JOIN LANRERO_{clsGenel.User.firmaBilgileri.FirmaKodu}_CARILER AS CR ON FB.CARI_ID = CR.ID  " +
                    $"WHERE FB.ID = {fisID}").Rows)
                {
                    // Same header mapping, with the send time as both a date and a time string.
                    rapor.dtsSiparisBasimi1.dtSiparis.AdddtSiparisRow(item[0]._ToString(), item[1]._ToDateTimeR(), item[2]._ToString(),
                        item[3]._ToString(), item[4]._ToString(), "", item[5]._ToDateTimeR(), item[5]._ToDateTimeR().ToShortTimeString(), "");
                }

                // Row counter and contact name start the same way as in the welleto branch.
                int satir = 1;
                string Sorumlu = "";
                rapor.lblNotlar.Text = Not;

                // Same line query, which gives one row per serial record and one row for each line
                // with no serial record.
                string sql = $@"SELECT SK.ACIKLAMA, MZ.KALITE, MZ.YUZEY, MN.ACIKLAMA, MZ.CAP_KALINLIK, MZ.EN_ET, ST.BOY, ISNULL(ST.MIKTAR, FS.MIKTAR), TD.ACIKLAMA, ST.LOT_NO,
CASE WHEN ST.GIRIS_SERI_ID IS NULL THEN ST.BOY ELSE 
(SELECT ST1.BOY-SUM(ST2.BOY * ISNULL(ST2.ADET,1)) FROM LANRERO_{clsGenel.User.firmaBilgileri.FirmaKodu}_SERILOT AS ST1 
LEFT OUTER JOIN LANRERO_{clsGenel.User.firmaBilgileri.FirmaKodu}_SERILOT AS ST2 ON ST1.ID= ST2.GIRIS_SERI_ID WHERE ST1.ID = ST.GIRIS_SERI_ID GROUP BY ST1.BOY) END [KALAN BOY],
FS.SIPARIS_BASLIK_ID,ST.ADET
FROM LANRERO_{clsGenel.User.firmaBilgileri.FirmaKodu}_FSATIR AS FS 
LEFT OUTER JOIN LANRERO_{clsGenel.User.firmaBilgileri.FirmaKodu}_MALZEME AS MZ ON FS.ITEM_ID = MZ.ID 
LEFT OUTER JOIN LANRERO_{clsGenel.User.firmaBilgileri.FirmaKodu}_KATEGORI AS SK ON MZ.SEKIL_ID=SK.ID
LEFT OUTER JOIN LANRERO_{clsGenel.User.firmaBilgileri.FirmaKodu}_KATEGORI AS MN ON MZ.MENSEI_ID=MN.ID
LEFT OUTER JOIN LANRERO_{clsGenel.User.firmaBilgileri.FirmaKodu}_SERILOT AS ST ON FS.ID = ST.SATIR_ID
LEFT OUTER JOIN LANRERO_{clsGenel.User.firmaBilgileri.FirmaKodu}_KATEGORI AS TD ON TD.ID = MZ.TEDARIKCI_ID
WHERE FS.BASLIK_ID = {fisID}";

                // Each row maps the same way as in the welleto branch.
                foreach (DataRow item in MyConnect.Instance.ExecuteReader(clsGenel.MyConnect, sql).Rows)
                {

                    if (item[6]._ToDoubleR() == 0 && item[7]._ToDoubleR() == 0)
                        sql = $@"SELECT SK.ACIKLAMA, MZ.KALITE, MZ.YUZEY, MN.ACIKLAMA, MZ.CAP_KALINLIK, MZ.EN_ET, ST.BOY,FS.MIKTAR, TD.ACIKLAMA, ST.LOT_NO,
CASE WHEN ST.GIRIS_SERI_ID IS NULL THEN ST.BOY ELSE 
(SELECT ST1.BOY-SUM(ST2.BOY * ISNULL(ST2.ADET,1)) FROM LANRERO_{clsGenel.User.firmaBilgileri.FirmaKodu}_SERILOT AS ST1 
LEFT OUTER JOIN LANRERO_{clsGenel.User.firmaBilgileri.FirmaKodu}_SERILOT AS ST2 ON ST1.ID= ST2.GIRIS_SERI_ID WHERE ST1.ID = ST.GIRIS_SERI_ID GROUP BY ST1.BOY) END [KALAN BOY],
FS.SIPARIS_BASLIK_ID,ST.ADET
FROM LANRERO_{clsGenel.User.firmaBilgileri.FirmaKodu}_FSATIR AS FS 
LEFT OUTER JOIN LANRERO_{clsGenel.User.firmaBilgileri.FirmaKodu}_MALZEME AS MZ ON FS.ITEM_ID = MZ.ID 
LEFT OUTER JOIN LANRERO_{clsGenel.User.firmaBilgileri.FirmaKodu}_KATEGORI AS SK ON MZ.SEKIL_ID=SK.ID
LEFT OUTER JOIN LANRERO_{clsGenel.User.firmaBilgileri.FirmaKodu}_KATEGORI AS MN ON MZ.MENSEI_ID=MN.ID
LEFT OUTER JOIN LANRERO_{clsGenel.User.firmaBilgileri.FirmaKodu}_SERILOT AS ST ON FS.ID = ST.SATIR_ID
LEFT OUTER JOIN LANRERO_{clsGenel.User.firmaBilgileri.FirmaKodu}_KATEGORI AS TD ON TD.ID = MZ.TEDARIKCI_ID
WHERE FS.BASLIK_ID = {fisID}";

                    // Same per-lot balance as the welleto branch: the incoming total minus the
                    // outgoing total for the row's LOT_NO.
                    var lotBakiyesi = MyConnect.Instance.ExecuteScalar_Decimal(clsGenel.MyConnect, $@"SELECT(SUM(BOY) * ISNULL(ADET, 1)) 
- ISNULL((SELECT SUM(BOY) * ISNULL(ADET, 1) FROM LANRERO_{clsGenel.User.firmaBilgileri.FirmaKodu}_SERILOT ST
WHERE LOT_NO =@LOTNO AND G_C = 1 GROUP BY ADET), 0) 
 FROM LANRERO_{clsGenel.User.firmaBilgileri.FirmaKodu}_SERILOT ST1
WHERE LOT_NO =@LOTNO AND G_C = 0 GROUP BY ADET",
                        komutArgumanlari: new MyConnect.KomutArgumanlari[] {
                                new MyConnect.KomutArgumanlari{ ParametreAdi="@LOTNO", Parametre=item[9]._ToString() } })._ToDoubleR();

                    // Same mapping, with the piece count defaulting to 1.
                    rapor.dtsSiparisBasimi1.dtSatir.AdddtSatirRow(satir++, item[0]._ToString(), item[1]._ToString(), item[2]._ToString(), item[3]._ToString(),
                        item[4]._ToDoubleR(), item[5]._ToDoubleR(), item[6]._ToDoubleR(), item[7]._ToDoubleR(), item[8]._ToString(), item[9]._ToString(),
                        lotBakiyesi, item[12]._ToDoubleR() == 0 ? 1 : item[12]._ToDoubleR(), 0);

                    // Same lookup of the first non-empty sales contact.
                    if (string.IsNullOrEmpty(Sorumlu))
                    {
                        Sorumlu = MyConnect.Instance.ExecuteScalar(clsGenel.MyConnect, $@"SELECT KL.UNVAN FROM LANRERO_{clsGenel.User.firmaBilgileri.FirmaKodu}_SIPARIS_B AS FB 
LEFT OUTER JOIN LANRERO_KULLANICILAR AS KL ON FB.EKLEYEN_ID = KL.ID
WHERE FB.ID = {item[11]._ToIntegerR()}").ToString();

                        // Requires the header row added above.
                        rapor.dtsSiparisBasimi1.dtSiparis[0].SatisSorumlusu = Sorumlu;
                    }
                }
                // Opens the sydefen preview.
                rapor.ShowPreviewDialog();
            }
        }

        /// <summary>
        /// Prints order slip fisID from SIPARIS_B/SIPARIS_S. The welleto layout is used for that
        /// firm, and the other layout for every other value. The print date is the current local
        /// time, not a stored value.
        /// </summary>
        internal void SiparisYazdir(int fisID)
        {

            // Picks the order report layout by firm. Each of the two branches runs the same two
            // queries.
            if (clsGenel.SecilenFirma == clsGenel.FirmaSecimi.welleto)
            {
                // The welleto order report.
                var rapor = new rptTelritroSiparisFisi();
                // The warehouse label shows the current user's title.
                rapor.lblDepocu.Text = clsGenel.User.UNVAN;

                // The order header query adds the creator's title and PERSONEL_MESAJI to the
                // customer fields. fisID is written into the SQL as an integer.
                foreach (DataRow item in MyConnect.Instance.ExecuteReader(clsGenel.MyConnect, $"SELECT FB.FIS_NO, FB.TARIH, CR.ACIKLAMASI," +
                    $"CR.ADRES, CR.TELEFON1, KL.UNVAN,FB.PERSONEL_MESAJI FROM LANRERO_{clsGenel.User.firmaBilgileri.FirmaKodu}_SIPARIS_B AS FB " +
                    $"LEFT OUTER JOIN LANRERO_{clsGenel.User.firmaBilgileri.FirmaKodu}_CARILER AS CR ON FB.CARI_ID = CR.ID  " +
                    $"LEFT OUTER JOIN LANRERO_KULLANICILAR AS KL ON FB.EKLEYEN_ID = KL.ID " +
                    $"WHERE FB.ID = {fisID}").Rows)
                {
                    // The sixth field is the creator's title, the seventh is the current time, the
                    // eighth is empty, and the ninth is the staff message.
                    rapor.dtsSiparisBasimi1.dtSiparis.AdddtSiparisRow(item[0]._ToString(), item[1]._ToDateTimeR(), item[2]._ToString(),
                        item[3]._ToString(), item[4]._ToString(), item[5]._ToString(), DateTime.Now, "", item[6]._ToString());
                }

                // Numbers report rows from 1 across all lot references.
                int satir = 1;
                // Gives one row per lot reference of each order line. A line without references
                // still gives one row with NULL lot fields. Column 10 is the material's SERI_LOT
                // flag, 11 is CIKILACAK_BOY_ADEDI, 12 is the line quantity, 13 is
                // MUSTERI_STOK_KODU, 14 is LOT_BOY, 15 is ADET with NULL read as 1, and 16 is
                // ILAVENOT.
                string sql = $@"SELECT SK.ACIKLAMA, MZ.KALITE, MZ.YUZEY, MN.ACIKLAMA, MZ.CAP_KALINLIK, MZ.EN_ET, LR.CIKILACAK_BOY,
LR.CIKILACAK_KILO, TD.ACIKLAMA, LR.LOT_NO, MZ.SERI_LOT, FS.CIKILACAK_BOY_ADEDI, FS.MIKTAR, FS.MUSTERI_STOK_KODU, LR.LOT_BOY, ISNULL(LR.ADET,1),FS.ILAVENOT                
FROM LANRERO_{clsGenel.User.firmaBilgileri.FirmaKodu}_SIPARIS_S AS FS 
LEFT OUTER JOIN LANRERO_{clsGenel.User.firmaBilgileri.FirmaKodu}_MALZEME AS MZ ON FS.ITEM_ID = MZ.ID 
LEFT OUTER JOIN LANRERO_{clsGenel.User.firmaBilgileri.FirmaKodu}_KATEGORI AS SK ON MZ.SEKIL_ID=SK.ID
LEFT OUTER JOIN LANRERO_{clsGenel.User.firmaBilgileri.FirmaKodu}_KATEGORI AS MN ON MZ.MENSEI_ID=MN.ID
LEFT OUTER JOIN LANRERO_{clsGenel.User.firmaBilgileri.FirmaKodu}_KATEGORI AS TD ON TD.ID = MZ.TEDARIKCI_ID
LEFT OUTER JOIN LANRERO_{clsGenel.User.firmaBilgileri.FirmaKodu}_LOT_REFERANSLARI AS LR ON LR.SATIR_ID = FS.ID
WHERE FS.BASLIK_ID = {fisID}";
                // Lot-tracked materials print the lot reference's cut length and weight. Take(3)
                // keeps at most three characters of the shape and origin texts, so a five-letter
                // text prints its first three letters, and shorter text passes through whole.
                // Other materials take the else branch.
                foreach (DataRow item in MyConnect.Instance.ExecuteReader(clsGenel.MyConnect, sql).Rows)
                {

                    //Toplam Boy Kılo
                    if (item[10]._ToBooleanR() == true)
                    {

                        // The column after the lot number is the length left on the lot. In this
                        // branch SecilenFirma is welleto, so it is LOT_BOY minus the cut length
                        // times the count. For example, 6000 - 1000 x 3 = 3000. The last quantity
                        // column falls back to CIKILACAK_BOY_ADEDI only when ADET is stored as 0.
                        rapor.dtsSiparisBasimi1.dtSatir.AdddtSatirRow(
                             /*Satır 1      */           satir++,
                             /*StokKodu 2   */           string.Concat(item[0]._ToString().Take(3)),
                             /*Kalite 3     */           item[1]._ToString(),
                             /*Yuzey 4      */           item[2]._ToString(),
                             /*Kaynak 5     */           string.Concat(item[3]._ToString().Take(3)),
                             /*CapKalınlık 6*/           item[4]._ToDoubleR(),
                             /*EnEt 7       */           item[5]._ToDoubleR(),
                             /*Boy 8        */           item[6]._ToDoubleR(),
                             /*Miktar 9     */           item[7]._ToDoubleR(),
                             /*Tedarikci 10 */           item[8]._ToString(),
                             /*LotNo 11     */           item[9]._ToString(),
                             /*en_et,cap kal*/           clsGenel.SecilenFirma == clsGenel.FirmaSecimi.welleto ? item[14]._ToDoubleR() - (item[6]._ToDoubleR() * item[15]._ToDoubleR()) : (item[14]._ToDoubleR() - item[6]._ToDoubleR()),
                             /*Miktar 13    */           (item[15]._ToDoubleR() == 0 ? item[11]._ToDoubleR() : item[15]._ToDoubleR()),
                             /*NotAciklama 1*/           item[16]._ToDecimalR()
                             );
                    }
                    else
                    {
                        // For materials without lot tracking, the Boy column takes
                        // MUSTERI_STOK_KODU through _ToDoubleR and the Miktar column takes the
                        // line quantity. The leftover column is fixed at 0, the count comes from
                        // CIKILACAK_BOY_ADEDI, and the shape and origin texts print in full.
                        rapor.dtsSiparisBasimi1.dtSatir.AdddtSatirRow(
                             /*Satır 1      */           satir++,
                             /*StokKodu 2   */           item[0]._ToString(),
                             /*Kalite 3     */           item[1]._ToString(),
                             /*Yuzey 4      */           item[2]._ToString(),
                             /*Kaynak 5     */           item[3]._ToString(),
                             /*CapKalınlık 6*/           item[4]._ToDoubleR(),
                             /*EnEt 7       */           item[5]._ToDoubleR(),
                             /*Boy 8        */           item[13]._ToDoubleR(),
                             /*Miktar 9     */           item[12]._ToDoubleR(),
                             /*Tedarikci 10 */           item[8]._ToString(),
                             /*LotNo 11     */           item[9]._ToString(),
                             /*en_et,cap kal*/           0,
                             /*Miktar 13    */           item[11]._ToDoubleR(),
                             /*NotAciklama 1*/           item[16]._ToDecimalR()
                             );
                    }
                }
                // Opens the welleto order preview.
                rapor.ShowPreviewDialog();
            }
            else
            {
                // Layout used for every firm other than welleto.
                var rapor = new rptPeldanexSiparisFisi();
                // The warehouse label shows the current user's title, as in the welleto branch.
                rapor.lblDepocu.Text = clsGenel.User.UNVAN;

                // Same order header query, with the creator's title and staff message.
                foreach (DataRow item in MyConnect.Instance.ExecuteReader(clsGenel.MyConnect, $"SELECT FB.FIS_NO, FB.TARIH, CR.ACIKLAMASI," +
                    $"CR.ADRES, CR.TELEFON1, KL.UNVAN,FB.PERSONEL_MESAJI FROM LANRERO_{clsGenel.User.firmaBilgileri.FirmaKodu}_SIPARIS_B AS FB " +
                    $"LEFT OUTER JOIN LANRERO_{clsGenel.User.firmaBilgileri.FirmaKodu}_CARILER AS CR ON FB.CARI_ID = CR.ID  " +
                    $"LEFT OUTER JOIN LANRERO_KULLANICILAR AS KL ON FB.EKLEYEN_ID = KL.ID " +
                    $"WHERE FB.ID = {fisID}").Rows)
                {
                    // Same header mapping, again printing the current time rather than a stored
                    // one.
                    rapor.dtsSiparisBasimi1.dtSiparis.AdddtSiparisRow(item[0]._ToString(), item[1]._ToDateTimeR(), item[2]._ToString(),
                        item[3]._ToString(), item[4]._ToString(), item[5]._ToString(), DateTime.Now, "", item[6]._ToString());
                }

                // Restarts row numbering at 1 for this report.
                int satir = 1;
                // Same lot-reference query, so unreferenced lines still give one row with NULL lot
                // values.
                string sql = $@"SELECT SK.ACIKLAMA, MZ.KALITE, MZ.YUZEY, MN.ACIKLAMA, MZ.CAP_KALINLIK, MZ.EN_ET, LR.CIKILACAK_BOY,
LR.CIKILACAK_KILO, TD.ACIKLAMA, LR.LOT_NO, MZ.SERI_LOT, FS.CIKILACAK_BOY_ADEDI, FS.MIKTAR, FS.MUSTERI_STOK_KODU, LR.LOT_BOY, ISNULL(LR.ADET,1),FS.ILAVENOT                
FROM LANRERO_{clsGenel.User.firmaBilgileri.FirmaKodu}_SIPARIS_S AS FS 
LEFT OUTER JOIN LANRERO_{clsGenel.User.firmaBilgileri.FirmaKodu}_MALZEME AS MZ ON FS.ITEM_ID = MZ.ID 
LEFT OUTER JOIN LANRERO_{clsGenel.User.firmaBilgileri.FirmaKodu}_KATEGORI AS SK ON MZ.SEKIL_ID=SK.ID
LEFT OUTER JOIN LANRERO_{clsGenel.User.firmaBilgileri.FirmaKodu}_KATEGORI AS MN ON MZ.MENSEI_ID=MN.ID
LEFT OUTER JOIN LANRERO_{clsGenel.User.firmaBilgileri.FirmaKodu}_KATEGORI AS TD ON TD.ID = MZ.TEDARIKCI_ID
LEFT OUTER JOIN LANRERO_{clsGenel.User.firmaBilgileri.FirmaKodu}_LOT_REFERANSLARI AS LR ON LR.SATIR_ID = FS.ID
WHERE FS.BASLIK_ID = {fisID}";
                // Same join and row rules as the welleto order layout.
                foreach (DataRow item in MyConnect.Instance.ExecuteReader(clsGenel.MyConnect, sql).Rows)
                {

                    //Toplam Boy Kılo
                    if (item[10]._ToBooleanR() == true)
                    {

                        // In this branch SecilenFirma is not welleto, so the leftover length is
                        // LOT_BOY minus a single cut length, without the count. For example, 6000
                        // - 1000 = 5000. The three-character cuts still need texts of at least
                        // three characters.
                        rapor.dtsSiparisBasimi1.dtSatir.AdddtSatirRow(
                             /*Satır 1      */           satir++,
                             /*StokKodu 2   */           string.Concat(item[0]._ToString().Take(3)),
                             /*Kalite 3     */           item[1]._ToString(),
                             /*Yuzey 4      */           item[2]._ToString(),
                             /*Kaynak 5     */           string.Concat(item[3]._ToString().Take(3)),
                             /*CapKalınlık 6*/           item[4]._ToDoubleR(),
                             /*EnEt 7       */           item[5]._ToDoubleR(),
                             /*Boy 8        */           item[6]._ToDoubleR(),
                             /*Miktar 9     */           item[7]._ToDoubleR(),
                             /*Tedarikci 10 */           item[8]._ToString(),
                             /*LotNo 11     */           item[9]._ToString(),
                             /*en_et,cap kal*/           clsGenel.SecilenFirma == clsGenel.FirmaSecimi.welleto ? item[14]._ToDoubleR() - (item[6]._ToDoubleR() * item[15]._ToDoubleR()) : (item[14]._ToDoubleR() - item[6]._ToDoubleR()),
                             /*Miktar 13    */           (item[15]._ToDoubleR() == 0 ? item[11]._ToDoubleR() : item[15]._ToDoubleR()),
                             /*NotAciklama 1*/           item[16]._ToDecimalR()
                             );
                    }
                    else
                    {
                        // Same non-lot mapping: MUSTERI_STOK_KODU goes into the Boy column, the
                        // line quantity goes into Miktar, and the leftover is 0.
                        rapor.dtsSiparisBasimi1.dtSatir.AdddtSatirRow(
                             /*Satır 1      */           satir++,
                             /*StokKodu 2   */           item[0]._ToString(),
                             /*Kalite 3     */           item[1]._ToString(),
                             /*Yuzey 4      */           item[2]._ToString(),
                             /*Kaynak 5     */           item[3]._ToString(),
                             /*CapKalınlık 6*/           item[4]._ToDoubleR(),
                             /*EnEt 7       */           item[5]._ToDoubleR(),
                             /*Boy 8        */           item[13]._ToDoubleR(),
                             /*Miktar 9     */           item[12]._ToDoubleR(),
                             /*Tedarikci 10 */           item[8]._ToString(),
                             /*LotNo 11     */           item[9]._ToString(),
                             /*en_et,cap kal*/           0,
                             /*Miktar 13    */           item[11]._ToDoubleR(),
                             /*NotAciklama 1*/           item[16]._ToDecimalR()
                             );
                    }
                }
                // Opens the preview for every firm other than welleto.
                rapor.ShowPreviewDialog();
            }
        }
    }

}
