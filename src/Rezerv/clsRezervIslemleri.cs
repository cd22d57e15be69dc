/*
 * Reads sales orders and builds, saves, edits and deletes the reservation slips taken from them,
 * as SQL against the per-company tables through the shared MyConnect instance. KismiSiparisGetir
 * loads an order with only its still-open lines, and recomputes each lot reference's kilos after a
 * given delivery slip. RezerveFisiniHazirla turns that order into an unsaved type 12 slip numbered
 * by YeniFisNo. FisEkle writes the header first, then every line in one transaction, then the lot
 * rows in a second transaction, and deletes the header and its lines if either transaction fails.
 * FisGuncelle rewrites a saved slip one statement at a time, and RezervKayitlariSil deletes every
 * type 12 slip of an order in the order lots, lines, header. Errors come back through
 * MyConnect.Instance.exp, which each call with an out argument overwrites, so it describes only
 * the most recent statement.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Base;
using MyLibrary;
using VALSAVIO.MalKabulYonetimi;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using VALSAVIO.Genel;
using FisTipi = VALSAVIO.MalSevkiyatYonetimi.FisTipi;

namespace VALSAVIO.Rezerv
{
    /// <summary>
    /// Holds the slip operations for the tablet reservation screen. Every table name is built from
    /// the signed-in company's code, because each company has its own LANRERO_&lt;code&gt;_
    /// tables. Every statement goes through the shared MyConnect instance and leaves its error in
    /// MyConnect.Instance.exp.
    /// </summary>
    public class clsRezervIslemleri
    {
        #region INIT
        /// <summary>
        /// The one shared instance used by callers; it is created on first access through the Lazy
        /// field below.
        /// </summary>
        internal static clsRezervIslemleri Instance
        {
            get
            {
                return lazy.Value;
            }
        }
        /// <summary>
        /// Lazy builds the instance the first time Instance is read. Its default thread-safety mode
        /// runs the factory once even when two threads reach it together.
        /// </summary>
        static readonly Lazy<clsRezervIslemleri> lazy = new Lazy<clsRezervIslemleri>(() => new clsRezervIslemleri());
        #endregion

        #region CommandMethods
        internal string YeniFisNo(int TUR)
        {
            return MyLibrary.MyExtension._ToString(MyConnect.Instance.ExecuteScalar(clsGenel.MyConnect, "sp_FIS_NO_" + clsGenel.User.firmaBilgileri.FirmaKodu, CommandType.StoredProcedure, 60, out MyConnect.Instance.exp, new MyConnect.KomutArgumanlari { Parametre = TUR, ParametreAdi = "@FIS_TIPI" }, new MyConnect.KomutArgumanlari { Parametre = string.Empty, ParametreAdi = "@FIS_NO" }));
        }
        /// <summary>
        /// Writes an already saved slip back to the database: the header with one UPDATE, then each
        /// line by its state, then the slip's EKSTRALAR rows are removed. Unlike FisEkle, nothing
        /// here runs in a transaction; every statement is issued on its own in the order shown.
        /// _G_C is stored in the G_C column of each lot row written, and on AmbarTransfer copies it
        /// also picks the lot quantity.
        /// </summary>
        internal bool FisGuncelle(clsFisB gelen, bool _G_C)
        {
            // Each optional link below follows one rule. A positive ID is stored as it is, and 0
            // or a negative ID becomes DBNull, so the column is written as NULL rather than 0. The
            // same rule covers SEVKIYAT_ID and AMBAR_ID2 below.
            object CARI_ID;
            if (gelen.CARI_ID > 0)
                CARI_ID = gelen.CARI_ID;
            else
                CARI_ID = DBNull.Value;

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

            // The header's KATEGORI_ID column is filled from the slip's PROJE_ID, under the same
            // positive-or-NULL rule.
            object KATEGORI_ID;
            if (gelen.PROJE_ID > 0)
                KATEGORI_ID = gelen.PROJE_ID;
            else
                KATEGORI_ID = DBNull.Value;

            // DateTime.MinValue stands for "no reservation date" and is written as NULL. The value
            // worked out here also goes on every line this method inserts.
            object Rezerv_Tarihi;
            if (gelen.RezervTarihi == DateTime.MinValue)
                Rezerv_Tarihi = DBNull.Value;
            else
                Rezerv_Tarihi = gelen.RezervTarihi;

            // One UPDATE keyed by gelen.ID rewrites all listed header columns from gelen.
            // EKSTRALAR_TOPLAMI is set to 0, which matches the delete of the slip's EKSTRALAR rows
            // at the end. The creator columns are not in the SET list, so the values FisEkle wrote
            // stay as they are.
            MyConnect.Instance.ExecuteNonQuery(clsGenel.MyConnect, "UPDATE LANRERO_" + clsGenel.User.firmaBilgileri.FirmaKodu + "_FBASLIK SET CARI_ID = @CARI_ID, SEVKIYAT_ID = @SEVKIYAT_ID, FIS_NO = @FIS_NO, BELGE_NO = @BELGE_NO, ACIKLAMASI = @ACIKLAMASI, TARIH = @TARIH, SAAT = @SAAT, AMBAR_ID1 = @AMBAR_ID1, AMBAR_ID2 = @AMBAR_ID2, TUR = @TUR, MUSTERI_SIPARIS_NO = @MUSTERI_SIPARIS_NO, TESLIM_TARIHI = @TESLIM_TARIHI, GUNCELLEYEN_ID = @GUNCELLEYEN_ID, GUNCELLEME_TARIHI = @GUNCELLEME_TARIHI, GUNCELLEME_SAATI = @GUNCELLEME_SAATI, TOPLAM = @TOPLAM, EKSTRALAR_TOPLAMI = @EKSTRALAR_TOPLAMI, GENEL_TOPLAM = @GENEL_TOPLAM, KDV_TUTAR = @KDV_TUTAR, NET_ = @NET_, REZERV_TARIHI = @REZERV_TARIHI, KATEGORI_ID = @KATEGORI_ID, KUR_ID = @KUR_ID, KUR_BILGISI = @KUR_BILGISI WHERE ID = @ID", System.Data.CommandType.Text, 60, out MyConnect.Instance.exp,
                new MyConnect.KomutArgumanlari { Parametre = gelen.ID, ParametreAdi = "@ID" },
                new MyConnect.KomutArgumanlari { Parametre = CARI_ID, ParametreAdi = "@CARI_ID" },
                new MyConnect.KomutArgumanlari { Parametre = SEVKIYAT_ID, ParametreAdi = "@SEVKIYAT_ID" },
                new MyConnect.KomutArgumanlari { Parametre = KATEGORI_ID, ParametreAdi = "@KATEGORI_ID" },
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
                new MyConnect.KomutArgumanlari { Parametre = gelen.GUNCELLEYEN_ID, ParametreAdi = "@GUNCELLEYEN_ID" },
                new MyConnect.KomutArgumanlari { Parametre = gelen.GUNCELLEME_TARIHI, ParametreAdi = "@GUNCELLEME_TARIHI" },
                new MyConnect.KomutArgumanlari { Parametre = gelen.GUNCELLEME_SAATI, ParametreAdi = "@GUNCELLEME_SAATI" },
                new MyConnect.KomutArgumanlari { Parametre = gelen.Toplam, ParametreAdi = "@TOPLAM" },
                new MyConnect.KomutArgumanlari { Parametre = 0, ParametreAdi = "@EKSTRALAR_TOPLAMI" },
                new MyConnect.KomutArgumanlari { Parametre = gelen.GenelToplam, ParametreAdi = "@GENEL_TOPLAM" },
                new MyConnect.KomutArgumanlari { Parametre = gelen.KdvToplam, ParametreAdi = "@KDV_TUTAR" },
                new MyConnect.KomutArgumanlari { Parametre = gelen.Net, ParametreAdi = "@NET_" },
                new MyConnect.KomutArgumanlari { Parametre = Rezerv_Tarihi, ParametreAdi = "@REZERV_TARIHI" },
                new MyConnect.KomutArgumanlari { Parametre = gelen.KurID, ParametreAdi = "@KUR_ID" },
                new MyConnect.KomutArgumanlari { Parametre = gelen.KurDegeri, ParametreAdi = "@KUR_BILGISI" });

            // Lines with ItemID 0 are skipped entirely, and ToList takes a snapshot of the rest. A
            // visible line with a positive Miktar is inserted when its ID is 0 and updated
            // otherwise. Any other line that has an ID is deleted. A hidden or zero-quantity line
            // that was never saved needs no statement.
            foreach (clsSiparisSatirs item in gelen.Satirlar.Where(x => x.ItemID != 0).ToList())
            {
                if (item.visi && item.Miktar > 0)
                {
                    // ID 0 marks a line that is not yet in the database. item.ID is filled from
                    // SCOPE_IDENTITY after the insert, so saving the same object again sends it
                    // down the update path.
                    if (item.ID == 0)
                    {
                        // The parameters are gathered in a list so the AmbarTransfer copy below
                        // can reuse the same objects, with only two values changed.
                        List<MyConnect.KomutArgumanlari> kom = new List<MyConnect.KomutArgumanlari>();
                        kom.Add(new MyConnect.KomutArgumanlari { Parametre = gelen.ID, ParametreAdi = "@BASLIK_ID" });
                        // A zero order line, consignment line or consignment header link is sent
                        // as DBNull, so the column stays NULL.
                        if (item.SIPARIS_SATIR_ID == 0)
                            kom.Add(new MyConnect.KomutArgumanlari { Parametre = DBNull.Value, ParametreAdi = "@SIPARIS_SATIR_ID" });
                        else
                            kom.Add(new MyConnect.KomutArgumanlari { Parametre = item.SIPARIS_SATIR_ID, ParametreAdi = "@SIPARIS_SATIR_ID" });
                        if (item.KonsinyeS_ID == 0)
                            kom.Add(new MyConnect.KomutArgumanlari { Parametre = DBNull.Value, ParametreAdi = "@KONSINYE_SATIR_ID" });
                        else
                            kom.Add(new MyConnect.KomutArgumanlari { Parametre = item.KonsinyeS_ID, ParametreAdi = "@KONSINYE_SATIR_ID" });
                        if (item.KonsinyeB_ID == 0)
                            kom.Add(new MyConnect.KomutArgumanlari { Parametre = DBNull.Value, ParametreAdi = "@KONSINYE_BASLIK_ID" });
                        else
                            kom.Add(new MyConnect.KomutArgumanlari { Parametre = item.KonsinyeB_ID, ParametreAdi = "@KONSINYE_BASLIK_ID" });
                        // On an AmbarTransfer slip the main line is stored with the KonsinyeCikis
                        // type, and every other slip stores its own TUR on the line. The lot
                        // lookup and the lot rows below use the same mapping, so a change here
                        // must be made there as well.
                        if (gelen.TUR == (int)FisTipi.AmbarTransfer)
                            kom.Add(new MyConnect.KomutArgumanlari { Parametre = (int)FisTipi.KonsinyeCikis, ParametreAdi = "@TURU" });
                        else
                            kom.Add(new MyConnect.KomutArgumanlari { Parametre = gelen.TUR, ParametreAdi = "@TURU" });
                        kom.Add(new MyConnect.KomutArgumanlari { Parametre = item.ItemID, ParametreAdi = "@ITEM_ID" });
                        // The main line sits on the source warehouse AMBAR_ID1. Only the copy
                        // written below uses AMBAR_ID2.
                        kom.Add(new MyConnect.KomutArgumanlari { Parametre = gelen.AMBAR_ID1, ParametreAdi = "@AMBAR_ID" });
                        kom.Add(new MyConnect.KomutArgumanlari { Parametre = item.BirimID, ParametreAdi = "@BIRIM_ID" });
                        kom.Add(new MyConnect.KomutArgumanlari { Parametre = item.Miktar, ParametreAdi = "@MIKTAR" });
                        // A newly inserted line starts with YUKLENEN_MIKTAR 0.
                        kom.Add(new MyConnect.KomutArgumanlari { Parametre = 0, ParametreAdi = "@YUKLENEN_MIKTAR" });
                        kom.Add(new MyConnect.KomutArgumanlari { Parametre = item.Fiyat, ParametreAdi = "@BIRIM_FIYAT" });
                        kom.Add(new MyConnect.KomutArgumanlari { Parametre = item.IndirimCesidi, ParametreAdi = "@INDIRIM_TURU" });
                        kom.Add(new MyConnect.KomutArgumanlari { Parametre = item.Indirim, ParametreAdi = "@INDIRIM" });
                        kom.Add(new MyConnect.KomutArgumanlari { Parametre = item.KdvOran, ParametreAdi = "@KDV_ORAN" });
                        kom.Add(new MyConnect.KomutArgumanlari { Parametre = item.KdvTutar, ParametreAdi = "@KDV_TUTAR" });
                        kom.Add(new MyConnect.KomutArgumanlari { Parametre = item.Tutar, ParametreAdi = "@TUTAR" });
                        kom.Add(new MyConnect.KomutArgumanlari { Parametre = item.MusteriStokKodu, ParametreAdi = "@MUSTERI_STOK_KODU" });
                        // A line's delivery date of DateTime.MinValue is written as NULL, the same
                        // way as the header dates.
                        kom.Add(new MyConnect.KomutArgumanlari { Parametre = item.TeslimTarihi == DateTime.MinValue ? (object)DBNull.Value : item.TeslimTarihi, ParametreAdi = "@TESLIM_TARIHI" });
                        kom.Add(new MyConnect.KomutArgumanlari { Parametre = item.SeriLot, ParametreAdi = "@SERI_LOT" });
                        kom.Add(new MyConnect.KomutArgumanlari { Parametre = item.SATIR_NO, ParametreAdi = "@SATIR_NO" });
                        // New lines take the header's reservation date worked out above, not a
                        // date of their own.
                        kom.Add(new MyConnect.KomutArgumanlari { Parametre = Rezerv_Tarihi, ParametreAdi = "@REZERV_TARIHI" });
                        // A null Guid_ is given a new GUID string, which is written back to the
                        // item. The lot step uses this value to find the inserted row again, and
                        // the type 52 copy below carries the same value.
                        if (item.Guid_ == null) item.Guid_ = MyExtension._ToString(Guid.NewGuid());
                        kom.Add(new MyConnect.KomutArgumanlari { Parametre = item.Guid_, ParametreAdi = "@GUI_ID" });
                        // Adds @CARPAN1 and @CARPAN2 from the unit row whose ID is BirimID. The
                        // INSERT names both, and only this loop supplies them, so the unit must
                        // exist in MALZEME_BIRIMI for the insert to get all its parameters.
                        foreach (DataRow BirimCarpanlari in MyConnect.Instance.ExecuteReader(clsGenel.MyConnect, "SELECT CARPAN1, CARPAN2 FROM LANRERO_" + clsGenel.User.firmaBilgileri.FirmaKodu + "_MALZEME_BIRIMI WHERE ID = " + item.BirimID.ToString(), System.Data.CommandType.Text, 60, out MyConnect.Instance.exp).Rows)
                        {
                            kom.Add(new MyConnect.KomutArgumanlari { Parametre = MyExtension._ToDoubleR(BirimCarpanlari[0]), ParametreAdi = "@CARPAN1" });
                            kom.Add(new MyConnect.KomutArgumanlari { Parametre = MyExtension._ToDoubleR(BirimCarpanlari[1]), ParametreAdi = "@CARPAN2" });
                        }

                        // The INSERT text is kept in a variable so it can be run a second time for
                        // the type 52 copy, without the identity select.
                        string satirEkle = "INSERT INTO LANRERO_" + clsGenel.User.firmaBilgileri.FirmaKodu + "_FSATIR (BASLIK_ID, SIPARIS_SATIR_ID, TURU, ITEM_ID, BIRIM_ID, MIKTAR, YUKLENEN_MIKTAR, BIRIM_FIYAT, INDIRIM_TURU, INDIRIM, KDV_ORAN, KDV_TUTAR, TUTAR, MUSTERI_STOK_KODU, TESLIM_TARIHI, AMBAR_ID, SERI_LOT, SATIR_NO, KONSINYE_SATIR_ID, KONSINYE_BASLIK_ID, REZERV_TARIHI, CARPAN1, CARPAN2, GUI_ID) VALUES (@BASLIK_ID, @SIPARIS_SATIR_ID, @TURU, @ITEM_ID, @BIRIM_ID, @MIKTAR, @YUKLENEN_MIKTAR, @BIRIM_FIYAT, @INDIRIM_TURU, @INDIRIM, @KDV_ORAN, @KDV_TUTAR, @TUTAR, @MUSTERI_STOK_KODU, @TESLIM_TARIHI, @AMBAR_ID, @SERI_LOT, @SATIR_NO, @KONSINYE_SATIR_ID, @KONSINYE_BASLIK_ID, @REZERV_TARIHI, @CARPAN1, @CARPAN2, @GUI_ID)";
                        // Appending SELECT SCOPE_IDENTITY() returns the identity created by this
                        // INSERT in the same batch, and that value becomes item.ID.
                        item.ID = MyConnect.Instance.ExecuteScalar_Int(clsGenel.MyConnect, satirEkle + "; SELECT SCOPE_IDENTITY()", System.Data.CommandType.Text, 60, out MyConnect.Instance.exp, kom.ToArray());
                        // For 5152 the new line also gets its type 52 copy on the second warehouse, as FisEkle
                        // writes it, so the lots below find it by SATIR_NO.
                        if (gelen.TUR == (int)FisTipi.AmbarTransfer)
                        {
                            // The parameter objects in kom are changed in place. Only @TURU and
                            // @AMBAR_ID differ, so the copy lands on the target warehouse with the
                            // same GUI_ID, SATIR_NO and links. The copy's identity is not read
                            // back.
                            kom.First(x => x.ParametreAdi == "@TURU").Parametre = 52;
                            kom.First(x => x.ParametreAdi == "@AMBAR_ID").Parametre = gelen.AMBAR_ID2;
                            MyConnect.Instance.ExecuteNonQuery(clsGenel.MyConnect, satirEkle, System.Data.CommandType.Text, 60, out MyConnect.Instance.exp, kom.ToArray());
                        }
                        kom = null;
                        // The lot block runs when at least one line of the slip has lot rows. This
                        // line's own list may then be empty, and in that case the loop writes
                        // nothing.
                        if (gelen.Satirlar.Where(x => x.SeriLotlar.Count > 0).ToList().Count > 0)
                        {
                            // Reads the new line's ID back by header, GUI_ID and stored type. The
                            // type filter matters because the AmbarTransfer copy shares the
                            // GUI_ID, and without it the query could match the copy instead of the
                            // main line.
                            Int32 id = MyConnect.Instance.ExecuteScalar_Int(clsGenel.MyConnect, string.Format(@"SELECT ID FROM LANRERO_{0}_FSATIR WHERE BASLIK_ID = {1} AND GUI_ID = @GUI_ID AND TURU = {2}", clsGenel.User.firmaBilgileri.FirmaKodu, gelen.ID, gelen.TUR == (int)FisTipi.AmbarTransfer ? (int)FisTipi.KonsinyeCikis : gelen.TUR), System.Data.CommandType.Text, 60, out MyConnect.Instance.exp, new MyConnect.KomutArgumanlari { Parametre = item.Guid_, ParametreAdi = "@GUI_ID" });
                            if (item.SeriLotlar == null) item.SeriLotlar = new List<clsSeriLot>();
                            foreach (clsSeriLot lot in item.SeriLotlar)
                            {
                                // Lot rows whose Miktar is 0 or less are not written for the main
                                // line. SKT is set to the server's GETDATE() and BARKOD_NO to an
                                // empty string. EN_ET, CAP_KALINLIK, TAH_MIKTAR and REEL_MIKTAR
                                // are written as 0, and G_C carries the caller's flag.
                                if (lot.Miktar > 0)
                                    MyConnect.Instance.ExecuteNonQuery(clsGenel.MyConnect, "INSERT INTO LANRERO_" + clsGenel.User.firmaBilgileri.FirmaKodu + "_SERILOT (TURU, SATIR_ID, ITEM_ID, BIRIM_ID, MIKTAR, LOT_NO, ACIKLAMA, SKT, BARKOD_NO, AMBAR_ID, BOY, EN_ET, CAP_KALINLIK, TAH_MIKTAR, REEL_MIKTAR, G_C) VALUES (@TURU, @SATIR_ID, @ITEM_ID, @BIRIM_ID, @MIKTAR, @LOT_NO, @ACIKLAMA, GETDATE(), '', @AMBAR_ID, @BOY, @EN_ET, @CAP_KALINLIK, @TAH_MIKTAR, @REEL_MIKTAR, @G_C)", System.Data.CommandType.Text, 60, out MyConnect.Instance.exp, new MyConnect.KomutArgumanlari { Parametre = (gelen.TUR == (int)FisTipi.AmbarTransfer) ? (int)FisTipi.KonsinyeCikis : gelen.TUR, ParametreAdi = "@TURU" },
                                        new MyConnect.KomutArgumanlari { Parametre = id, ParametreAdi = "@SATIR_ID" },
                                        new MyConnect.KomutArgumanlari { Parametre = item.ItemID, ParametreAdi = "@ITEM_ID" },
                                        new MyConnect.KomutArgumanlari { Parametre = item.BirimID, ParametreAdi = "@BIRIM_ID" },
                                        new MyConnect.KomutArgumanlari { Parametre = lot.Miktar, ParametreAdi = "@MIKTAR" },
                                        new MyConnect.KomutArgumanlari { Parametre = lot.LotNo, ParametreAdi = "@LOT_NO" },
                                        new MyConnect.KomutArgumanlari { Parametre = lot.Aciklama, ParametreAdi = "@ACIKLAMA" },
                                        new MyConnect.KomutArgumanlari { Parametre = gelen.AMBAR_ID1, ParametreAdi = "@AMBAR_ID" },
                                        new MyConnect.KomutArgumanlari { Parametre = lot.Boy, ParametreAdi = "@BOY" },
                                        new MyConnect.KomutArgumanlari { Parametre = 0, ParametreAdi = "@EN_ET" },
                                        new MyConnect.KomutArgumanlari { Parametre = 0, ParametreAdi = "@CAP_KALINLIK" },
                                        new MyConnect.KomutArgumanlari { Parametre = 0, ParametreAdi = "@TAH_MIKTAR" },
                                        new MyConnect.KomutArgumanlari { Parametre = _G_C, ParametreAdi = "@G_C" },
                                        new MyConnect.KomutArgumanlari { Parametre = 0, ParametreAdi = "@REEL_MIKTAR" }
                                        );
                                // On an AmbarTransfer slip the lot is also written against the
                                // type 52 copy, on warehouse AMBAR_ID2.
                                if (gelen.TUR == (int)FisTipi.AmbarTransfer)
                                {
                                    // The copy's ID is found by header, SATIR_NO and type 52,
                                    // because its identity was not read back when it was inserted.
                                    id = MyConnect.Instance.ExecuteScalar_Int(clsGenel.MyConnect, string.Format(@"SELECT ID FROM LANRERO_{0}_FSATIR WHERE BASLIK_ID = {1} AND SATIR_NO = {2} AND TURU = {3}", clsGenel.User.firmaBilgileri.FirmaKodu, gelen.ID, item.SATIR_NO, 52), System.Data.CommandType.Text, 60, out MyConnect.Instance.exp);
                                    // On the copy, MIKTAR is YuklenecekMiktar when _G_C is true
                                    // and Miktar when it is false. For example, a lot with Miktar
                                    // 300 and YuklenecekMiktar 120 is stored here as 120 when _G_C
                                    // is true.
                                    MyConnect.Instance.ExecuteNonQuery(clsGenel.MyConnect, "INSERT INTO LANRERO_" + clsGenel.User.firmaBilgileri.FirmaKodu + "_SERILOT (TURU, SATIR_ID, ITEM_ID, BIRIM_ID, MIKTAR, LOT_NO, ACIKLAMA, SKT, BARKOD_NO, AMBAR_ID, BOY, EN_ET, CAP_KALINLIK, TAH_MIKTAR, REEL_MIKTAR, G_C) VALUES (@TURU, @SATIR_ID, @ITEM_ID, @BIRIM_ID, @MIKTAR, @LOT_NO, @ACIKLAMA, GETDATE(), '', @AMBAR_ID, @BOY, @EN_ET, @CAP_KALINLIK, @TAH_MIKTAR, @REEL_MIKTAR, @G_C)", System.Data.CommandType.Text, 60, out MyConnect.Instance.exp, new MyConnect.KomutArgumanlari { Parametre = 52, ParametreAdi = "@TURU" },
                                        new MyConnect.KomutArgumanlari { Parametre = id, ParametreAdi = "@SATIR_ID" },
                                        new MyConnect.KomutArgumanlari { Parametre = item.ItemID, ParametreAdi = "@ITEM_ID" },
                                        new MyConnect.KomutArgumanlari { Parametre = item.BirimID, ParametreAdi = "@BIRIM_ID" },
                                        new MyConnect.KomutArgumanlari { Parametre = _G_C ? lot.YuklenecekMiktar : lot.Miktar, ParametreAdi = "@MIKTAR" },
                                        new MyConnect.KomutArgumanlari { Parametre = lot.LotNo, ParametreAdi = "@LOT_NO" },
                                        new MyConnect.KomutArgumanlari { Parametre = lot.Aciklama, ParametreAdi = "@ACIKLAMA" },
                                        new MyConnect.KomutArgumanlari { Parametre = _G_C, ParametreAdi = "@G_C" },
                                        new MyConnect.KomutArgumanlari { Parametre = gelen.AMBAR_ID2, ParametreAdi = "@AMBAR_ID" },
                                        new MyConnect.KomutArgumanlari { Parametre = lot.Boy, ParametreAdi = "@BOY" },
                                        new MyConnect.KomutArgumanlari { Parametre = 0, ParametreAdi = "@EN_ET" },
                                        new MyConnect.KomutArgumanlari { Parametre = 0, ParametreAdi = "@CAP_KALINLIK" },
                                        new MyConnect.KomutArgumanlari { Parametre = 0, ParametreAdi = "@TAH_MIKTAR" },
                                        new MyConnect.KomutArgumanlari { Parametre = 0, ParametreAdi = "@REEL_MIKTAR" }
                                        );

                                }
                            }
                        }
                    }
                    else
                    {
                        // For a line that is already saved, kom holds only the columns the UPDATE
                        // below sets, keyed by item.ID.
                        List<MyConnect.KomutArgumanlari> kom = new List<MyConnect.KomutArgumanlari>();
                        kom.Add(new MyConnect.KomutArgumanlari { Parametre = item.ID, ParametreAdi = "@ID" });
                        // The warehouse is taken from the header on every update, so changing the
                        // header warehouse moves every kept line with it.
                        kom.Add(new MyConnect.KomutArgumanlari { Parametre = gelen.AMBAR_ID1, ParametreAdi = "@AMBAR_ID" });
                        kom.Add(new MyConnect.KomutArgumanlari { Parametre = item.Fiyat, ParametreAdi = "@BIRIM_FIYAT" });
                        kom.Add(new MyConnect.KomutArgumanlari { Parametre = item.IndirimCesidi, ParametreAdi = "@INDIRIM_TURU" });
                        kom.Add(new MyConnect.KomutArgumanlari { Parametre = item.Indirim, ParametreAdi = "@INDIRIM" });
                        kom.Add(new MyConnect.KomutArgumanlari { Parametre = item.KdvOran, ParametreAdi = "@KDV_ORAN" });
                        kom.Add(new MyConnect.KomutArgumanlari { Parametre = item.Miktar, ParametreAdi = "@MIKTAR" });
                        kom.Add(new MyConnect.KomutArgumanlari { Parametre = item.KdvTutar, ParametreAdi = "@KDV_TUTAR" });
                        kom.Add(new MyConnect.KomutArgumanlari { Parametre = item.Tutar, ParametreAdi = "@TUTAR" });
                        kom.Add(new MyConnect.KomutArgumanlari { Parametre = item.MusteriStokKodu, ParametreAdi = "@MUSTERI_STOK_KODU" });
                        kom.Add(new MyConnect.KomutArgumanlari { Parametre = item.TeslimTarihi == DateTime.MinValue ? (object)DBNull.Value : item.TeslimTarihi, ParametreAdi = "@TESLIM_TARIHI" });

                        // Only quantity, price, discount, VAT, amount, customer stock code,
                        // delivery date and warehouse change. ITEM_ID, BIRIM_ID, TURU, SATIR_NO,
                        // GUI_ID and the CARPAN values keep what was stored when the line was
                        // inserted.
                        MyConnect.Instance.ExecuteNonQuery(clsGenel.MyConnect, "UPDATE LANRERO_" + clsGenel.User.firmaBilgileri.FirmaKodu + "_FSATIR SET AMBAR_ID = @AMBAR_ID, BIRIM_FIYAT = @BIRIM_FIYAT, INDIRIM_TURU = @INDIRIM_TURU, INDIRIM = @INDIRIM, KDV_ORAN = @KDV_ORAN, KDV_TUTAR = @KDV_TUTAR, TUTAR = @TUTAR, MUSTERI_STOK_KODU = @MUSTERI_STOK_KODU ,TESLIM_TARIHI = @TESLIM_TARIHI, MIKTAR = @MIKTAR WHERE ID = @ID", System.Data.CommandType.Text, 60, out MyConnect.Instance.exp, kom.ToArray());
                        kom = null;

                        // A lot-tracked line has its lot rows replaced. Every row with this
                        // SATIR_ID is deleted first, then the current SeriLotlar are inserted
                        // again. A lot removed on screen therefore disappears, and a kept lot is
                        // not doubled.
                        if (item.SeriLot == true)
                        {
                            MyConnect.Instance.ExecuteNonQuery(clsGenel.MyConnect, string.Format("delete FROM LANRERO_{0}_SERILOT WHERE SATIR_ID = {1}", clsGenel.User.firmaBilgileri.FirmaKodu, item.ID), System.Data.CommandType.Text, 60, out MyConnect.Instance.exp);
                            // This is the same slip-wide gate as on the insert path. If no line of
                            // the slip has lot rows, the rows just deleted are not written again.
                            if (gelen.Satirlar.Where(x => x.SeriLotlar.Count > 0).ToList().Count > 0)
                            {
                                if (item.SeriLotlar == null) item.SeriLotlar = new List<clsSeriLot>();
                                foreach (clsSeriLot lot in item.SeriLotlar)
                                {
                                    // Reinserted rows point straight at item.ID and use the same
                                    // type mapping as the insert path. Quantities of 0 or less are
                                    // dropped.
                                    if (lot.Miktar > 0)
                                        MyConnect.Instance.ExecuteNonQuery(clsGenel.MyConnect, "INSERT INTO LANRERO_" + clsGenel.User.firmaBilgileri.FirmaKodu + "_SERILOT (TURU, SATIR_ID, ITEM_ID, BIRIM_ID, MIKTAR, LOT_NO, ACIKLAMA, SKT, BARKOD_NO, AMBAR_ID, BOY, EN_ET, CAP_KALINLIK, TAH_MIKTAR, REEL_MIKTAR, G_C) VALUES (@TURU, @SATIR_ID, @ITEM_ID, @BIRIM_ID, @MIKTAR, @LOT_NO, @ACIKLAMA, GETDATE(), '', @AMBAR_ID, @BOY, @EN_ET, @CAP_KALINLIK, @TAH_MIKTAR, @REEL_MIKTAR, @G_C)", System.Data.CommandType.Text, 60, out MyConnect.Instance.exp, new MyConnect.KomutArgumanlari { Parametre = (gelen.TUR == (int)FisTipi.AmbarTransfer) ? (int)FisTipi.KonsinyeCikis : gelen.TUR, ParametreAdi = "@TURU" },
                                            new MyConnect.KomutArgumanlari { Parametre = item.ID, ParametreAdi = "@SATIR_ID" },
                                            new MyConnect.KomutArgumanlari { Parametre = item.ItemID, ParametreAdi = "@ITEM_ID" },
                                            new MyConnect.KomutArgumanlari { Parametre = item.BirimID, ParametreAdi = "@BIRIM_ID" },
                                            new MyConnect.KomutArgumanlari { Parametre = lot.Miktar, ParametreAdi = "@MIKTAR" },
                                            new MyConnect.KomutArgumanlari { Parametre = lot.LotNo, ParametreAdi = "@LOT_NO" },
                                            new MyConnect.KomutArgumanlari { Parametre = lot.Aciklama, ParametreAdi = "@ACIKLAMA" },
                                            new MyConnect.KomutArgumanlari { Parametre = gelen.AMBAR_ID1, ParametreAdi = "@AMBAR_ID" },
                                            new MyConnect.KomutArgumanlari { Parametre = lot.Boy, ParametreAdi = "@BOY" },
                                            new MyConnect.KomutArgumanlari { Parametre = 0, ParametreAdi = "@EN_ET" },
                                            new MyConnect.KomutArgumanlari { Parametre = 0, ParametreAdi = "@CAP_KALINLIK" },
                                            new MyConnect.KomutArgumanlari { Parametre = 0, ParametreAdi = "@TAH_MIKTAR" },
                                            new MyConnect.KomutArgumanlari { Parametre = _G_C, ParametreAdi = "@G_C" },
                                            new MyConnect.KomutArgumanlari { Parametre = 0, ParametreAdi = "@REEL_MIKTAR" }
                                            );
                                }
                            }
                        }
                    }
                }
                else
                {
                    // Only a saved line needs deleting. Its lot rows go first because they refer
                    // to the line through SATIR_ID.
                    if (item.ID > 0)
                    {
                        // The lot delete runs only when the line is flagged SeriLot.
                        if (item.SeriLot == true)
                            MyConnect.Instance.ExecuteNonQuery(clsGenel.MyConnect, string.Format("DELETE FROM LANRERO_{0}_SERILOT WHERE SATIR_ID = {1}", clsGenel.User.firmaBilgileri.FirmaKodu, item.ID), System.Data.CommandType.Text, 60, out MyConnect.Instance.exp);

                        MyConnect.Instance.ExecuteNonQuery(clsGenel.MyConnect, string.Format("DELETE FROM LANRERO_{0}_FSATIR WHERE ID = {1}", clsGenel.User.firmaBilgileri.FirmaKodu, item.ID), System.Data.CommandType.Text, 60, out MyConnect.Instance.exp);
                        // A 5152 line's type 52 copy (same SATIR_NO) goes with it, lots first.
                        if (gelen.TUR == (int)FisTipi.AmbarTransfer)
                        {
                            // The copy is found by SATIR_NO and type 52 rather than by ID, because
                            // the slip object holds only the main line's ID.
                            MyConnect.Instance.ExecuteNonQuery(clsGenel.MyConnect, string.Format("DELETE FROM LANRERO_{0}_SERILOT WHERE SATIR_ID IN (SELECT ID FROM LANRERO_{0}_FSATIR WHERE BASLIK_ID = {1} AND SATIR_NO = {2} AND TURU = 52)", clsGenel.User.firmaBilgileri.FirmaKodu, gelen.ID, item.SATIR_NO), System.Data.CommandType.Text, 60, out MyConnect.Instance.exp);
                            MyConnect.Instance.ExecuteNonQuery(clsGenel.MyConnect, string.Format("DELETE FROM LANRERO_{0}_FSATIR WHERE BASLIK_ID = {1} AND SATIR_NO = {2} AND TURU = 52", clsGenel.User.firmaBilgileri.FirmaKodu, gelen.ID, item.SATIR_NO), System.Data.CommandType.Text, 60, out MyConnect.Instance.exp);
                        }
                    }
                }
            }

            // All EKSTRALAR rows of this slip are removed, which is consistent with
            // EKSTRALAR_TOPLAMI being set to 0 in the header update.
            MyConnect.Instance.ExecuteNonQuery(clsGenel.MyConnect, "DELETE FROM LANRERO_" + clsGenel.User.firmaBilgileri.FirmaKodu + "_EKSTRALAR WHERE FIS_ID = @FIS_ID", System.Data.CommandType.Text, 60, out MyConnect.Instance.exp, new MyConnect.KomutArgumanlari { Parametre = gelen.ID, ParametreAdi = "@FIS_ID" });

            // Returns true once every statement has been issued. The method itself does not
            // inspect MyConnect.Instance.exp.
            return true;
        }
        /// <summary>
        /// Loads a whole sales order: its header from SIPARIS_B, and every line from SIPARIS_S with
        /// the material, unit and category texts joined in. Each line then gets its open quantity
        /// against other slips and its lot references. Returns null when no header has this ID.
        /// </summary>
        internal clsSiparis SiparisGetir(int ID)
        {
            clsSiparis donecek = null;
            // donecek is reassigned for each header row read, so it ends up with the last one, or
            // stays null when none is read.
            foreach (DataRow item in MyConnect.Instance.ExecuteReader(clsGenel.MyConnect, "SELECT FB.CARI_ID, FB.FIS_NO, FB.ACIKLAMASI, SEVKIYAT_ID, BELGE_NO, TARIH, SAAT, AMBAR_ID, MUSTERI_SIPARIS_NO,TESLIM_TARIHI, GECERLILIK_SURESI, FB.TUR, KATEGORI_ID, MAIL1, MAIL2, MAIL_CHK1, MAIL_CHK2, YETKILI2, YETKILI1, TELEFON, EKLEYEN_TARIHI, EKLEYEN_SAATI, EKLEYEN_ID, KUR, KUR_ORAN, PESINAT_ORANI, PESINAT_TUTARI, PESINAT_TARIHI, BAKIYE_ODEMESI, MIKTAR_TOLERANSI, TESLIM_SEKLI, PERSONEL_MESAJI, IPTAL_EDEN, IPTAL_TARIHI, IPTAL_SAATI, IPTAL_NEDENI, SILEN_KULLANICI,SILME_TARIHI,SILME_SAATI,SILME_NEDENI,GUNCELLEYEN_ID,GUNCELLEME_TARIHI,GUNCELLEME_SAATI,ULTRASON_ID, SATICI_ID FROM LANRERO_" + clsGenel.User.firmaBilgileri.FirmaKodu + "_SIPARIS_B AS FB WHERE FB.ID = " + ID.ToString(), System.Data.CommandType.Text, 60, out MyConnect.Instance.exp).Rows)
            {
                // Values are read by column position, so this initializer must follow the SELECT
                // list: index 0 is CARI_ID, 24 is KUR_ORAN and 44 is SATICI_ID. Adding or moving a
                // column in the SELECT shifts every index after it.
                donecek = new clsSiparis
                {
                    ID = ID,
                    CariID = MyLibrary.MyExtension._ToIntegerR(item[0]),
                    FisKodu = MyLibrary.MyExtension._ToString(item[1]),
                    Aciklamasi = MyLibrary.MyExtension._ToString(item[2]),
                    SevkiyatID = MyLibrary.MyExtension._ToIntegerR(item[3]),
                    BelgeNo = MyLibrary.MyExtension._ToString(item[4]),
                    Tarih = MyLibrary.MyExtension._ToDateTimeR(item[5]),
                    Saat = MyLibrary.MyExtension._ToIntegerR(item[6]),
                    AmbarID = MyLibrary.MyExtension._ToIntegerR(item[7]),
                    MusteriSiparisNo = MyLibrary.MyExtension._ToString(item[8]),
                    TeslimTarihi = MyLibrary.MyExtension._ToDateTimeR(item[9]),
                    GecerlilikSuresi = MyLibrary.MyExtension._ToIntegerR(item[10]),
                    Tur = MyLibrary.MyExtension._ToIntegerR(item[11]),
                    projeID = MyLibrary.MyExtension._ToIntegerR(item[12]),
                    Mail1 = MyLibrary.MyExtension._ToString(item[13]),
                    Mail2 = MyLibrary.MyExtension._ToString(item[14]),
                    Mail1Chk = MyLibrary.MyExtension._ToBooleanR(item[15]),
                    Mail2Chk = MyLibrary.MyExtension._ToBooleanR(item[16]),
                    Yetkili2 = MyLibrary.MyExtension._ToString(item[17]),
                    Yetkili1 = MyLibrary.MyExtension._ToString(item[18]),
                    Telefon = MyLibrary.MyExtension._ToString(item[19]),
                    EkleyenTarih = MyLibrary.MyExtension._ToDateTimeR(item[20]),
                    EklenmeSaati = MyLibrary.MyExtension._ToIntegerR(item[21]),
                    EkleyenID = MyLibrary.MyExtension._ToIntegerR(item[22]),
                    Kur = MyLibrary.MyExtension._ToString(item[23]),
                    KurOran = MyLibrary.MyExtension._ToDoubleR(item[24]),
                    PesinatOrani = MyLibrary.MyExtension._ToIntegerR(item[25]),
                    PesinatTutari = MyLibrary.MyExtension._ToDoubleR(item[26]),
                    PesinatTarihi = MyLibrary.MyExtension._ToDateTimeR(item[27]),
                    BakiyeOdemesi = MyLibrary.MyExtension._ToIntegerR(item[28]),
                    MiktarToleransi = MyLibrary.MyExtension._ToString(item[29]),
                    TeslimSekli = MyLibrary.MyExtension._ToIntegerR(item[30]),
                    PersonelMesaji = MyLibrary.MyExtension._ToString(item[31]),
                    IptalEden = MyLibrary.MyExtension._ToIntegerR(item[32]),
                    IptalTarihi = MyLibrary.MyExtension._ToDateTimeR(item[33]),
                    IptalSaati = MyLibrary.MyExtension._ToIntegerR(item[34]),
                    IptalNedeni = MyLibrary.MyExtension._ToString(item[35]),
                    Silen = MyLibrary.MyExtension._ToIntegerR(item[36]),
                    SilmeTarihi = MyLibrary.MyExtension._ToDateTimeR(item[37]),
                    SilmeSaati = MyLibrary.MyExtension._ToIntegerR(item[38]),
                    SilmeNedeni = MyLibrary.MyExtension._ToString(item[39]),
                    GuncelleyenID = MyLibrary.MyExtension._ToIntegerR(item[40]),
                    GuncellenenTarih = MyLibrary.MyExtension._ToDateTimeR(item[41]),
                    GuncellenenSaati = MyLibrary.MyExtension._ToIntegerR(item[42]),
                    UltrasonId = MyLibrary.MyExtension._ToIntegerR(item[43]),
                    SATICI_ID = MyLibrary.MyExtension._ToIntegerR(item[44]),
                    Satirlar = new List<clsSiparisSatir>()
                };
            }
            // Without a header, none of the line queries run.
            if (donecek == null) return null;
            // All lines of the order are returned, whatever their open quantity. The LEFT OUTER
            // JOINs keep a line even when its material, unit or a category row is absent; those
            // texts then come from NULL.
            foreach (DataRow item in MyConnect.Instance.ExecuteReader(clsGenel.MyConnect, string.Format("SELECT FS.ID, FS.ITEM_ID, FS.BIRIM_ID, MB.KODU, MZ.KODU, MZ.LOGO_KODU, FS.MIKTAR, FS.BIRIM_FIYAT, FS.INDIRIM_TURU, FS.INDIRIM, FS.KDV_ORAN, FS.MUSTERI_STOK_KODU, FS.TESLIM_TARIHI, MZ.KALITE, MZ.URETICIKODU, FS.SATIR_NO, TEDARIKCI.ACIKLAMA, MENSEI.ACIKLAMA, SEKIL.ACIKLAMA, MZ.YUZEY, MZ.EN_ET, MZ.CAP_KALINLIK, CIKILACAK_BOY_ADEDI, MZ.SERI_LOT,FS.ILAVENOT, FS.TAM_BOY,FS.BOYMU_KESIM_MI,FS.MUSTERIDE_ISLEM_GORDUMU,FS.NAKLIYE_ODENDI_MI FROM LANRERO_{0}_SIPARIS_S AS FS LEFT OUTER JOIN LANRERO_{0}_MALZEME AS MZ ON FS.ITEM_ID = MZ.ID LEFT OUTER JOIN LANRERO_{0}_MALZEME_BIRIMI AS MB ON FS.BIRIM_ID = MB.ID LEFT OUTER JOIN LANRERO_{0}_KATEGORI AS TEDARIKCI ON MZ.TEDARIKCI_ID = TEDARIKCI.ID LEFT OUTER JOIN LANRERO_{0}_KATEGORI AS MENSEI ON MZ.MENSEI_ID = MENSEI.ID LEFT OUTER JOIN LANRERO_{0}_KATEGORI AS SEKIL ON MZ.SEKIL_ID = SEKIL.ID WHERE FS.BASLIK_ID = {1}", clsGenel.User.firmaBilgileri.FirmaKodu, ID), System.Data.CommandType.Text, 60, out MyConnect.Instance.exp).Rows)
            {
                // YuklenenMiktar starts equal to Miktar, so a line with no matching slip rows in
                // the next query keeps its full quantity as open.
                donecek.Satirlar.Add(new clsSiparisSatir
                {
                    ID = MyLibrary.MyExtension._ToIntegerR(item[0]),
                    ItemID = MyLibrary.MyExtension._ToIntegerR(item[1]),
                    BirimID = MyLibrary.MyExtension._ToIntegerR(item[2]),
                    Birim = MyLibrary.MyExtension._ToString(item[3]),
                    Kodu = MyLibrary.MyExtension._ToString(item[4]),
                    Aciklamasi = MyLibrary.MyExtension._ToString(item[5]),
                    Miktar = MyLibrary.MyExtension._ToDoubleR(item[6]),
                    YuklenenMiktar = MyLibrary.MyExtension._ToDoubleR(item[6]),
                    Fiyat = MyLibrary.MyExtension._ToDoubleR(item[7]),
                    IndirimCesidi = MyLibrary.MyExtension._ToBooleanR(item[8]),
                    Indirim = MyLibrary.MyExtension._ToDoubleR(item[9]),
                    KdvOran = MyLibrary.MyExtension._ToDoubleR(item[10]),
                    MusteriStokKodu = MyLibrary.MyExtension._ToString(item[11]),
                    CikisAdet = MyLibrary.MyExtension._ToIntegerR(item[11]),
                    TeslimTarihi = MyLibrary.MyExtension._ToDateTimeR(item[12]),
                    Kalite = MyLibrary.MyExtension._ToString(item[13]),
                    UreticiKodu = MyLibrary.MyExtension._ToString(item[14]),
                    SatirNo = MyLibrary.MyExtension._ToIntegerR(item[15]),
                    Tedarikci = MyLibrary.MyExtension._ToString(item[16]),
                    Mensei = MyLibrary.MyExtension._ToString(item[17]),
                    Sekil = MyLibrary.MyExtension._ToString(item[18]),
                    Yuzey = MyLibrary.MyExtension._ToString(item[19]),
                    EnEt = MyLibrary.MyExtension._ToDoubleR(item[20]),
                    CapKalinlik = MyLibrary.MyExtension._ToDoubleR(item[21]),
                    CikilacakLotAdedi = MyLibrary.MyExtension._ToIntegerR(item[22]),
                    adetHafiza = MyLibrary.MyExtension._ToIntegerR(item[22]),
                    SeriLot = MyLibrary.MyExtension._ToBooleanR(item[23]),
                    IlaveNot = MyLibrary.MyExtension._ToString(item[24]),
                    TamBoy = MyLibrary.MyExtension._ToBooleanR(item[25]),
                    Arizalimi = false,
                    visi = true,
                    Ozellik = "",
                    SatirKuru = donecek.KurOran

                });
                // Every load gives each line a fresh Gui, so the value is not the same across two
                // reads of the same order.
                donecek.Satirlar.Last().Gui = Guid.NewGuid().ToString();
                // REFERANS_LOTLARI starts empty and is filled by the lot reference query below.
                donecek.Satirlar.Last().REFERANS_LOTLARI = new List<clsLot_>();

                // These three columns are copied as strings, not converted to booleans.
                donecek.Satirlar.Last().BOYMUKESIMMI = MyLibrary.MyExtension._ToString(item[26]);
                donecek.Satirlar.Last().MUSTERIDEISLEMGORDUMU = MyLibrary.MyExtension._ToString(item[27]);
                donecek.Satirlar.Last().NAKLIYEODENDIMI = MyLibrary.MyExtension._ToString(item[28]);
            }
            // Sums MIKTAR of the uncancelled slip lines of any type except 4 and 8 that point at
            // each order line; a NULL CANCELLED counts as not cancelled. The order line IDs are
            // joined with commas into the IN list.
            foreach (DataRow item in MyConnect.Instance.ExecuteReader(clsGenel.MyConnect, string.Format("SELECT SIPARIS_SATIR_ID, SUM(MIKTAR) FROM LANRERO_{0}_FSATIR WHERE SIPARIS_SATIR_ID IN ({1}) AND TURU NOT IN (4, 8) AND ISNULL(CANCELLED, 0) = 0 GROUP BY SIPARIS_SATIR_ID", clsGenel.User.firmaBilgileri.FirmaKodu, string.Join(",", donecek.Satirlar.Select(X => X.ID))), System.Data.CommandType.Text, 60, out MyConnect.Instance.exp).Rows)
            {
                // Each summed row is applied to the loaded line whose ID equals its
                // SIPARIS_SATIR_ID.
                foreach (clsSiparisSatir item2 in donecek.Satirlar.Where(x => x.ID == MyLibrary.MyExtension._ToIntegerR(item[0])).ToList())
                {
                    // The open quantity is Miktar minus the summed quantity, floored at 0. Miktar
                    // 100 with 30 on slips gives 70, and with 120 on slips gives 0.
                    item2.YuklenenMiktar = item2.Miktar - MyLibrary.MyExtension._ToDoubleR(item[1]) < 0 ? 0 : item2.Miktar - MyLibrary.MyExtension._ToDoubleR(item[1]);
                }
            }
            // Reads the lot references of every line of the order. The LEFT OUTER JOIN also yields
            // a row for a line that has no references, with NULL reference columns.
            foreach (DataRow item in MyConnect.Instance.ExecuteReader(clsGenel.MyConnect, string.Format("SELECT LR.SATIR_ID, LOT_ID, LOT_NO, LOT_BOY, LOT_KILO, CIKILACAK_BOY, CIKILACAK_KILO, GUI,ADET FROM LANRERO_{0}_SIPARIS_S AS FS LEFT OUTER JOIN LANRERO_{0}_LOT_REFERANSLARI AS LR ON FS.ID = LR.SATIR_ID WHERE FS.BASLIK_ID = {1}", clsGenel.User.firmaBilgileri.FirmaKodu, ID), System.Data.CommandType.Text, 60, out MyConnect.Instance.exp).Rows)
            {
                // Each reference row is added to the line whose ID equals its SATIR_ID, and the
                // list of lines is scanned again for every row.
                foreach (clsSiparisSatir item2 in donecek.Satirlar.Where(x => x.ID == MyLibrary.MyExtension._ToIntegerR(item[0])).ToList())
                {
                    // The stored CIKILACAK_KILO and ADET are used as they are here, unlike
                    // KismiSiparisGetir, which recomputes both.
                    item2.REFERANS_LOTLARI.Add(new clsLot_
                    {
                        ID = MyLibrary.MyExtension._ToIntegerR(item[1]),
                        LotNo = MyLibrary.MyExtension._ToString(item[2]),
                        LotBoy = MyLibrary.MyExtension._ToDoubleR(item[3]),
                        LotKilo = MyLibrary.MyExtension._ToDoubleR(item[4]),
                        CikilacakBoy = MyLibrary.MyExtension._ToDoubleR(item[5]),
                        CikilacakKilo = MyLibrary.MyExtension._ToDoubleR(item[6]),
                        Gui = MyLibrary.MyExtension._ToString(item[7]),
                        Adet = MyLibrary.MyExtension._ToIntegerR(item[8])
                    });
                }
            }
            return donecek;
        }
        /// <summary>
        /// When both the order ID and the delivery slip ID are positive, deletes every reservation
        /// slip of the order through RezervKayitlariSil. irsID is used only in that check.
        /// </summary>
        internal bool IrsaliyeSonrasiRezervFisleriSilindi(int _siparisID, int irsID)
        {
            bool durum = false;
            // With a zero or negative ID nothing is deleted.
            if (_siparisID > 0 && irsID > 0)
            {
                RezervKayitlariSil(_siparisID);
                return durum;
            }
            return durum;
        }
        /// <summary>
        /// Builds, without saving, a type 12 reservation slip for the part of an order that is
        /// still open after a delivery slip. Lines and lot kilos come from KismiSiparisGetir,
        /// prices, discounts and VAT are zeroed, and each line keeps its order links so the saved
        /// rows point back to the order. Returns null when no line is open.
        /// </summary>
        internal clsFisB RezerveFisiniHazirla(int _SiparisID, int _satisIrsaliyeID)
        {
            List<clsSiparisSatirs> satirlar = new List<clsSiparisSatirs>();
            // KismiSiparisGetir has already dropped lines with nothing left. It has also set each
            // reference lot's CikilacakKilo to the kilos remaining after the delivery slip
            // _satisIrsaliyeID.
            clsSiparis siparis = KismiSiparisGetir(_SiparisID, _satisIrsaliyeID);
            List<clsSeriLot> serilotlar = new List<clsSeriLot>();
            clsFisB donecek = new clsFisB();
            // Each open order line becomes exactly one slip line.
            foreach (clsSiparisSatir item in siparis.Satirlar)
            {
                // Only lot-tracked lines carry lot rows. Each reference lot becomes one lot row
                // with ID 0, so the save treats it as new. Its Miktar is the kilos still to be
                // taken from that lot, and so is its YuklenecekMiktar (a fully taken lot gets 0).
                if (item.SeriLot)
                {
                    // A new list is made for each line, so no two lines share a lot list.
                    serilotlar = new List<clsSeriLot>();
                    foreach (var referansLot in item.REFERANS_LOTLARI)
                    {
                        serilotlar.Add(new clsSeriLot
                        {
                            Birim = item.Birim,
                            ID = 0,
                            YuklenecekMiktar = referansLot.CikilacakKilo,
                            Boy = referansLot.LotBoy,
                            LotNo = referansLot.LotNo,
                            CikilacakBoy = referansLot.CikilacakBoy,
                            Miktar = referansLot.CikilacakKilo,
                            FisNo = "",
                            Tarih = DateTime.Now,
                            Aciklama = "İrsaliye Sonrası Rezerv Fişi Tablet Tarafı",
                            ADET = referansLot.Adet
                        });
                    }
                }
                else
                    serilotlar = new List<clsSeriLot>();
                // Miktar is the order line's remaining quantity, and YuklenenMiktar its open
                // quantity from KismiSiparisGetir. Carpan1 and Carpan2 are set to 1 here, but
                // FisEkle reads the stored multipliers from MALZEME_BIRIMI. SIPARIS_BASLIK_ID is
                // the link RezervKayitlariSil later uses to find this slip, and each line gets its
                // own fresh Guid_.
                satirlar.Add(new clsSiparisSatirs
                {
                    SeriLotlar = serilotlar,
                    Aciklamasi = "İrsaliye Sonrası Rezerv Fişi Tablet Tarafı",
                    BirimID = item.BirimID,
                    Birim = item.Birim,
                    CapKalinlik = item.CapKalinlik,
                    EnEt = item.EnEt,
                    Guid_ = MyExtension._ToString(Guid.NewGuid()),
                    ItemID = item.ItemID,
                    Kalite = item.Kalite,
                    Kodu = item.Kodu,
                    Miktar = item.Miktar,
                    Mensei = item.Mensei,
                    Sekil = item.Sekil,
                    Carpan1 = 1,
                    Carpan2 = 1,
                    UreticiKodu = "",
                    Fiyat = 0,
                    Indirim = 0,
                    IndirimCesidi = false,
                    IrsaliyeB_ID = 0,
                    IrsaliyeS_ID = 0,
                    KdvOran = 0,
                    KonsinyeB_ID = 0,
                    KonsinyeMiktar = 0,
                    KonsinyeS_ID = 0,
                    MusteriStokKodu = "",
                    RezervB_ID = 0,
                    RezervS_ID = 0,
                    SIPARIS_BASLIK_ID = siparis.ID,
                    SATIR_NO = item.SatirNo,
                    YuklenenMiktar = item.YuklenenMiktar,
                    Yuzey = item.Yuzey,
                    Turu = 12,
                    TeslimTarihi = item.TeslimTarihi,
                    visi = true,
                    SIPARIS_SATIR_ID = item.ID,
                    Tedarikci = item.Tedarikci
                });
            }
            // ID 0 marks an unsaved slip; FisEkle fills it from SCOPE_IDENTITY.
            donecek.ID = 0;
            donecek.AMBAR_ID1 = siparis.AmbarID;
            // FisEkle writes the second warehouse as NULL unless this value is positive.
            donecek.AMBAR_ID2 = siparis.AMBAR_2;
            donecek.BELGE_NO = siparis.BelgeNo;
            donecek.CARI_ID = siparis.CariID;
            // The adding user is the signed-in user, while the adding date and time are copied
            // from the order.
            donecek.EKLEYEN_ID = clsGenel.User.ID;
            donecek.EKLEYEN_SAATI = siparis.EklenmeSaati;
            donecek.EKLEYEN_TARIHI = siparis.EkleyenTarih;
            donecek.FaturaID = 0;
            // The type 12 number procedure is called here, before the empty check below, so it
            // also runs for an order that yields no slip.
            donecek.FIS_NO = YeniFisNo(12);
            donecek.Satirlar = satirlar;
            // The reservation date is the current local time. FisEkle writes it on the header and
            // on every line.
            donecek.RezervTarihi = DateTime.Now;
            donecek.TARIH = siparis.Tarih;
            donecek.TESLIM_TARIHI = siparis.TeslimTarihi;
            // RezervKayitlariSil finds reservation slips through lines of type 12 that are linked
            // to the order.
            donecek.TUR = 12;
            // A slip without lines is not returned; the caller gets null instead of an empty slip.
            if (donecek.Satirlar.Count > 0)
            {
                return donecek;
            }
            else
            {
                return null;
            }
        }
        /// <summary>
        /// Removes every slip that has a type 12 line linked to order ID through SIPARIS_BASLIK_ID.
        /// For each such header it deletes the lot rows of all its lines, then all its lines, then
        /// the header itself. This order matters because lot rows point at lines and lines point at
        /// the header.
        /// </summary>
        internal void RezervKayitlariSil(int ID)
        {
            // DISTINCT returns each header once, even when it has many matching lines.
            foreach (DataRow item in MyConnect.Instance.ExecuteReader(clsGenel.MyConnect, string.Format(@"SELECT DISTINCT BASLIK_ID FROM LANRERO_{0}_FSATIR WHERE SIPARIS_BASLIK_ID = {1} AND TURU = 12", clsGenel.User.firmaBilgileri.FirmaKodu, ID), System.Data.CommandType.Text, 60, out MyConnect.Instance.exp).Rows)
            {
                // All lines of the header are read, of every type and not only type 12, so their
                // lot rows are removed too.
                foreach (DataRow item2 in MyConnect.Instance.ExecuteReader(clsGenel.MyConnect, string.Format(@"SELECT ID FROM LANRERO_{0}_FSATIR WHERE BASLIK_ID = {1}", clsGenel.User.firmaBilgileri.FirmaKodu, MyLibrary.MyExtension._ToIntegerR(item[0])), System.Data.CommandType.Text, 60, out MyConnect.Instance.exp).Rows)
                {
                    // One lot delete is issued for each line ID.
                    MyConnect.Instance.ExecuteNonQuery(clsGenel.MyConnect, string.Format(@"DELETE FROM LANRERO_{0}_SERILOT WHERE SATIR_ID = {1}", clsGenel.User.firmaBilgileri.FirmaKodu, MyLibrary.MyExtension._ToIntegerR(item2[0])), System.Data.CommandType.Text, 60, out MyConnect.Instance.exp);
                }
                // Lines go only after all of their lot rows are gone.
                MyConnect.Instance.ExecuteNonQuery(clsGenel.MyConnect, string.Format(@"DELETE FROM LANRERO_{0}_FSATIR WHERE BASLIK_ID = {1}", clsGenel.User.firmaBilgileri.FirmaKodu, MyLibrary.MyExtension._ToIntegerR(item[0])), System.Data.CommandType.Text, 60, out MyConnect.Instance.exp);
                // The header goes last, once nothing points at it.
                MyConnect.Instance.ExecuteNonQuery(clsGenel.MyConnect, string.Format(@"DELETE FROM LANRERO_{0}_FBASLIK WHERE ID = {1}", clsGenel.User.firmaBilgileri.FirmaKodu, MyLibrary.MyExtension._ToIntegerR(item[0])), System.Data.CommandType.Text, 60, out MyConnect.Instance.exp);
            }
        }
        /// <summary>
        /// Loads an order like SiparisGetir does, but keeps only the lines with quantity left after
        /// type 7 slip lines. For each lot reference it then recomputes the kilos and piece count
        /// left after what the delivery slip _satisIrsaliyeID took from that lot.
        /// </summary>
        internal clsSiparis KismiSiparisGetir(int ID, int _satisIrsaliyeID)
        {
            clsSiparis donecek = null;
            // Uses the same header query and the same column positions as SiparisGetir, so both
            // initializers must change together.
            foreach (DataRow item in MyConnect.Instance.ExecuteReader(clsGenel.MyConnect, "SELECT FB.CARI_ID, FB.FIS_NO, FB.ACIKLAMASI, SEVKIYAT_ID, BELGE_NO, TARIH, SAAT, AMBAR_ID, MUSTERI_SIPARIS_NO,TESLIM_TARIHI, GECERLILIK_SURESI, FB.TUR, KATEGORI_ID, MAIL1, MAIL2, MAIL_CHK1, MAIL_CHK2, YETKILI2, YETKILI1, TELEFON, EKLEYEN_TARIHI, EKLEYEN_SAATI, EKLEYEN_ID, KUR, KUR_ORAN, PESINAT_ORANI, PESINAT_TUTARI, PESINAT_TARIHI, BAKIYE_ODEMESI, MIKTAR_TOLERANSI, TESLIM_SEKLI, PERSONEL_MESAJI, IPTAL_EDEN, IPTAL_TARIHI, IPTAL_SAATI, IPTAL_NEDENI, SILEN_KULLANICI, SILME_TARIHI, SILME_SAATI, SILME_NEDENI, GUNCELLEYEN_ID, GUNCELLEME_TARIHI, GUNCELLEME_SAATI, ULTRASON_ID, SATICI_ID FROM LANRERO_" + clsGenel.User.firmaBilgileri.FirmaKodu + "_SIPARIS_B AS FB WHERE FB.ID = " + ID.ToString(), System.Data.CommandType.Text, 60, out MyConnect.Instance.exp).Rows)
            {
                donecek = new clsSiparis
                {
                    ID = ID,
                    CariID = MyLibrary.MyExtension._ToIntegerR(item[0]),
                    FisKodu = MyLibrary.MyExtension._ToString(item[1]),
                    Aciklamasi = MyLibrary.MyExtension._ToString(item[2]),
                    SevkiyatID = MyLibrary.MyExtension._ToIntegerR(item[3]),
                    BelgeNo = MyLibrary.MyExtension._ToString(item[4]),
                    Tarih = MyLibrary.MyExtension._ToDateTimeR(item[5]),
                    Saat = MyLibrary.MyExtension._ToIntegerR(item[6]),
                    AmbarID = MyLibrary.MyExtension._ToIntegerR(item[7]),
                    MusteriSiparisNo = MyLibrary.MyExtension._ToString(item[8]),
                    TeslimTarihi = MyLibrary.MyExtension._ToDateTimeR(item[9]),
                    GecerlilikSuresi = MyLibrary.MyExtension._ToIntegerR(item[10]),
                    Tur = MyLibrary.MyExtension._ToIntegerR(item[11]),
                    projeID = MyLibrary.MyExtension._ToIntegerR(item[12]),
                    Mail1 = MyLibrary.MyExtension._ToString(item[13]),
                    Mail2 = MyLibrary.MyExtension._ToString(item[14]),
                    Mail1Chk = MyLibrary.MyExtension._ToBooleanR(item[15]),
                    Mail2Chk = MyLibrary.MyExtension._ToBooleanR(item[16]),
                    Yetkili2 = MyLibrary.MyExtension._ToString(item[17]),
                    Yetkili1 = MyLibrary.MyExtension._ToString(item[18]),
                    Telefon = MyLibrary.MyExtension._ToString(item[19]),
                    EkleyenTarih = MyLibrary.MyExtension._ToDateTimeR(item[20]),
                    EklenmeSaati = MyLibrary.MyExtension._ToIntegerR(item[21]),
                    EkleyenID = MyLibrary.MyExtension._ToIntegerR(item[22]),
                    Kur = MyLibrary.MyExtension._ToString(item[23]),
                    KurOran = MyLibrary.MyExtension._ToDoubleR(item[24]),
                    PesinatOrani = MyLibrary.MyExtension._ToIntegerR(item[25]),
                    PesinatTutari = MyLibrary.MyExtension._ToDoubleR(item[26]),
                    PesinatTarihi = MyLibrary.MyExtension._ToDateTimeR(item[27]),
                    BakiyeOdemesi = MyLibrary.MyExtension._ToIntegerR(item[28]),
                    MiktarToleransi = MyLibrary.MyExtension._ToString(item[29]),
                    TeslimSekli = MyLibrary.MyExtension._ToIntegerR(item[30]),
                    PersonelMesaji = MyLibrary.MyExtension._ToString(item[31]),
                    IptalEden = MyLibrary.MyExtension._ToIntegerR(item[32]),
                    IptalTarihi = MyLibrary.MyExtension._ToDateTimeR(item[33]),
                    IptalSaati = MyLibrary.MyExtension._ToIntegerR(item[34]),
                    IptalNedeni = MyLibrary.MyExtension._ToString(item[35]),
                    Silen = MyLibrary.MyExtension._ToIntegerR(item[36]),
                    SilmeTarihi = MyLibrary.MyExtension._ToDateTimeR(item[37]),
                    SilmeSaati = MyLibrary.MyExtension._ToIntegerR(item[38]),
                    SilmeNedeni = MyLibrary.MyExtension._ToString(item[39]),
                    GuncelleyenID = MyLibrary.MyExtension._ToIntegerR(item[40]),
                    GuncellenenTarih = MyLibrary.MyExtension._ToDateTimeR(item[41]),
                    GuncellenenSaati = MyLibrary.MyExtension._ToIntegerR(item[42]),
                    UltrasonId = MyLibrary.MyExtension._ToIntegerR(item[43]),
                    SATICI_ID = MyLibrary.MyExtension._ToIntegerR(item[44]),
                    Satirlar = new List<clsSiparisSatir>()
                };
            }
            // Column 6 is the remaining quantity: FS.MIKTAR minus the summed MIKTAR of type 7 slip
            // lines that point at this order line, where ISNULL turns "no such lines" into 0. For
            // example, 100 ordered with 60 on type 7 lines gives 40.
            string query = $"SELECT FS.ID, FS.ITEM_ID, FS.BIRIM_ID, MB.KODU, MZ.KODU, MZ.LOGO_KODU, FS.MIKTAR - ISNULL((SELECT SUM(MIKTAR) FROM LANRERO_{clsGenel.User.firmaBilgileri.FirmaKodu}_FSATIR WHERE SIPARIS_SATIR_ID = FS.ID AND TURU = 7), 0), " +
                "FS.BIRIM_FIYAT, FS.INDIRIM_TURU, FS.INDIRIM, FS.KDV_ORAN, FS.MUSTERI_STOK_KODU, FS.TESLIM_TARIHI, MZ.KALITE, MZ.URETICIKODU, FS.SATIR_NO, TEDARIKCI.ACIKLAMA, MENSEI.ACIKLAMA, SEKIL.ACIKLAMA, MZ.YUZEY, MZ.EN_ET, MZ.CAP_KALINLIK, CIKILACAK_BOY_ADEDI, MZ.SERI_LOT,FS.ILAVENOT, FS.TAM_BOY, FS.BOYMU_KESIM_MI, FS.MUSTERIDE_ISLEM_GORDUMU, FS.NAKLIYE_ODENDI_MI" +
                $" FROM LANRERO_{clsGenel.User.firmaBilgileri.FirmaKodu}_SIPARIS_S AS FS LEFT OUTER JOIN LANRERO_{clsGenel.User.firmaBilgileri.FirmaKodu}_MALZEME AS MZ ON FS.ITEM_ID = MZ.ID LEFT OUTER JOIN LANRERO_{clsGenel.User.firmaBilgileri.FirmaKodu}_MALZEME_BIRIMI AS MB ON FS.BIRIM_ID = MB.ID LEFT OUTER JOIN LANRERO_" +
                $"{clsGenel.User.firmaBilgileri.FirmaKodu}_KATEGORI AS TEDARIKCI ON MZ.TEDARIKCI_ID = TEDARIKCI.ID LEFT OUTER JOIN LANRERO_{clsGenel.User.firmaBilgileri.FirmaKodu}_KATEGORI AS MENSEI ON MZ.MENSEI_ID = MENSEI.ID LEFT OUTER JOIN LANRERO_{clsGenel.User.firmaBilgileri.FirmaKodu}_KATEGORI AS SEKIL ON MZ.SEKIL_ID = SEKIL.ID WHERE FS.BASLIK_ID = {ID}";
            foreach (DataRow item in MyConnect.Instance.ExecuteReader(clsGenel.MyConnect, query, System.Data.CommandType.Text, 60, out MyConnect.Instance.exp).Rows)
            {
                // Lines with nothing left are left out. With 100 ordered and 100 on type 7 lines
                // the value is 0, so that line does not appear on the new slip.
                if (MyLibrary.MyExtension._ToDecimalR(item[6]) > 0)
                {
                    // Miktar and YuklenenMiktar both start as the remaining quantity. Gui,
                    // REFERANS_LOTLARI and the three string flags are set inline here, not after
                    // the Add as in SiparisGetir.
                    donecek.Satirlar.Add(new clsSiparisSatir
                    {
                        ID = MyLibrary.MyExtension._ToIntegerR(item[0]),
                        ItemID = MyLibrary.MyExtension._ToIntegerR(item[1]),
                        BirimID = MyLibrary.MyExtension._ToIntegerR(item[2]),
                        Birim = MyLibrary.MyExtension._ToString(item[3]),
                        Kodu = MyLibrary.MyExtension._ToString(item[4]),
                        Aciklamasi = MyLibrary.MyExtension._ToString(item[5]),
                        Miktar = MyLibrary.MyExtension._ToDoubleR(item[6]),
                        YuklenenMiktar = MyLibrary.MyExtension._ToDoubleR(item[6]),
                        Fiyat = MyLibrary.MyExtension._ToDoubleR(item[7]),
                        IndirimCesidi = MyLibrary.MyExtension._ToBooleanR(item[8]),
                        Indirim = MyLibrary.MyExtension._ToDoubleR(item[9]),
                        KdvOran = MyLibrary.MyExtension._ToDoubleR(item[10]),
                        MusteriStokKodu = MyLibrary.MyExtension._ToString(item[11]),
                        CikisAdet = MyLibrary.MyExtension._ToIntegerR(item[11]),
                        TeslimTarihi = MyLibrary.MyExtension._ToDateTimeR(item[12]),
                        Kalite = MyLibrary.MyExtension._ToString(item[13]),
                        UreticiKodu = MyLibrary.MyExtension._ToString(item[14]),
                        SatirNo = MyLibrary.MyExtension._ToIntegerR(item[15]),
                        Tedarikci = MyLibrary.MyExtension._ToString(item[16]),
                        Mensei = MyLibrary.MyExtension._ToString(item[17]),
                        Sekil = MyLibrary.MyExtension._ToString(item[18]),
                        Yuzey = MyLibrary.MyExtension._ToString(item[19]),
                        EnEt = MyLibrary.MyExtension._ToDoubleR(item[20]),
                        CapKalinlik = MyLibrary.MyExtension._ToDoubleR(item[21]),
                        CikilacakLotAdedi = MyLibrary.MyExtension._ToIntegerR(item[22]),
                        adetHafiza = MyLibrary.MyExtension._ToIntegerR(item[22]),
                        SeriLot = MyLibrary.MyExtension._ToBooleanR(item[23]),
                        IlaveNot = MyLibrary.MyExtension._ToString(item[24]),
                        TamBoy = MyLibrary.MyExtension._ToBooleanR(item[25]),
                        Arizalimi = false,
                        visi = true,
                        Ozellik = "",
                        SatirKuru = donecek.KurOran,
                        Gui = Guid.NewGuid().ToString(),
                        REFERANS_LOTLARI = new List<clsLot_>(),
                        BOYMUKESIMMI = MyLibrary.MyExtension._ToString(item[26]),
                        MUSTERIDEISLEMGORDUMU = MyLibrary.MyExtension._ToString(item[27]),
                        NAKLIYEODENDIMI = MyLibrary.MyExtension._ToString(item[28]),
                    });
                }
            }

            // The follow-up queries build IN lists from the kept line IDs, so they run only when
            // at least one line was kept. Otherwise the order comes back with an empty line list
            // and no lot references.
            if (donecek.Satirlar.Count > 0)
            {
                // Only the Zaltevan company takes other movements into account. For it,
                // uncancelled lines of every type except 4, 8 and 12 are subtracted from the
                // already reduced quantity, and the result never goes below 0. For example,
                // remaining 50 with 20 moved gives 30. Type 12 is left out, so existing
                // reservations do not shrink the new one.
                if (clsGenel.SecilenFirma == clsGenel.FirmaSecimi.Zaltevan)
                {
                    query = $"SELECT SIPARIS_SATIR_ID, SUM(MIKTAR) FROM LANRERO_{clsGenel.User.firmaBilgileri.FirmaKodu}_FSATIR WHERE SIPARIS_SATIR_ID IN ({string.Join(",", donecek.Satirlar.Select(X => X.ID))}) AND TURU NOT IN (4, 8,12) AND ISNULL(CANCELLED, 0) = 0 GROUP BY SIPARIS_SATIR_ID";
                    foreach (DataRow item in MyConnect.Instance.ExecuteReader(clsGenel.MyConnect, query, System.Data.CommandType.Text, 60, out MyConnect.Instance.exp).Rows)
                    {
                        foreach (clsSiparisSatir item2 in donecek.Satirlar.Where(x => x.ID == MyLibrary.MyExtension._ToIntegerR(item[0])).ToList())
                        {
                            item2.YuklenenMiktar = item2.Miktar - MyLibrary.MyExtension._ToDoubleR(item[1]) < 0 ? 0 : item2.Miktar - MyLibrary.MyExtension._ToDoubleR(item[1]);
                        }
                    }
                }
                // Only reference rows of kept lines are read. The IN condition on LR.SATIR_ID also
                // removes the NULL rows that a line without references would produce through the
                // LEFT OUTER JOIN.
                query = $"SELECT LR.SATIR_ID, LOT_ID, LOT_NO, LOT_BOY, LOT_KILO, CIKILACAK_BOY, CIKILACAK_KILO, GUI,ADET FROM LANRERO_{clsGenel.User.firmaBilgileri.FirmaKodu}_SIPARIS_S AS FS LEFT OUTER JOIN LANRERO_{clsGenel.User.firmaBilgileri.FirmaKodu}_LOT_REFERANSLARI AS LR ON FS.ID = LR.SATIR_ID WHERE FS.BASLIK_ID = {ID} AND LR.SATIR_ID IN ({string.Join(",", donecek.Satirlar.Select(X => X.ID))})";
                foreach (DataRow item in MyConnect.Instance.ExecuteReader(clsGenel.MyConnect, query, System.Data.CommandType.Text, 60, out MyConnect.Instance.exp).Rows)
                {
                    // Each reference row is matched to its kept line by ID. The computation below
                    // runs once for every match.
                    foreach (clsSiparisSatir item2 in donecek.Satirlar.Where(x => x.ID == MyLibrary.MyExtension._ToIntegerR(item[0])).ToList())
                    {

                        // lotkilo is the MIKTAR of the SERILOT row that carries this lot number on
                        // a line of the delivery slip _satisIrsaliyeID. It is looked up by that
                        // slip's header ID and the @LOT_NO parameter.
                        double lotkilo = MyConnect.Instance.ExecuteScalar_Double(clsGenel.MyConnect, string.Format(@"SELECT ST.MIKTAR FROM LANRERO_{0}_FSATIR AS FS LEFT OUTER JOIN LANRERO_{0}_SERILOT AS ST ON FS.ID = ST.SATIR_ID WHERE FS.BASLIK_ID = {1} AND ST.LOT_NO = @LOT_NO", clsGenel.User.firmaBilgileri.FirmaKodu, _satisIrsaliyeID), System.Data.CommandType.Text, 60, ref MyConnect.Instance.exp, new MyConnect.KomutArgumanlari { Parametre = MyLibrary.MyExtension._ToString(item[2]), ParametreAdi = "@LOT_NO" });
                        // kalankilo is the planned kilos of the reference (CIKILACAK_KILO) minus
                        // what the delivery slip took from the lot; 500 planned and 200 shipped
                        // leaves 300. It becomes the lot's CikilacakKilo, which
                        // RezerveFisiniHazirla uses as the lot row's quantity.
                        double kalankilo = MyLibrary.MyExtension._ToDoubleR(item[6]) - lotkilo;
                        // birimAgirlik comes from clsFormulHesaplama. Its inputs are the line's
                        // shape, surface, diameter or thickness and width, the reference's cut
                        // length (column 5) and kalankilo.
                        double birimAgirlik = clsFormulHesaplama.Instance.formulGetir(item2.Sekil, item2.Yuzey, item2.CapKalinlik, item2.EnEt, MyLibrary.MyExtension._ToDoubleR(item[5]), kalankilo);
                        // adt is kalankilo divided by birimAgirlik, converted with _ToIntegerR;
                        // for example, 300 kilos at 25 per piece gives 12.
                        int adt = MyLibrary.MyExtension._ToIntegerR(kalankilo / birimAgirlik);
                        // The reference keeps its stored lot ID, number, length, kilos, cut length
                        // and Gui. Only CikilacakKilo and Adet are replaced by the values computed
                        // above.
                        item2.REFERANS_LOTLARI.Add(new clsLot_
                        {
                            ID = MyLibrary.MyExtension._ToIntegerR(item[1]),
                            LotNo = MyLibrary.MyExtension._ToString(item[2]),
                            LotBoy = MyLibrary.MyExtension._ToDoubleR(item[3]),
                            LotKilo = MyLibrary.MyExtension._ToDoubleR(item[4]),
                            CikilacakBoy = MyLibrary.MyExtension._ToDoubleR(item[5]),
                            CikilacakKilo = kalankilo,
                            Gui = MyLibrary.MyExtension._ToString(item[7]),
                            Adet = adt
                        });
                    }
                }
            }
            return donecek;
        }
        #endregion

        /// <summary>
        /// Saves a new slip and returns its header ID, or 0 on failure. The header is inserted on
        /// its own. Its identity then keys a first transaction with every line insert (plus a type
        /// 52 copy of each line on AmbarTransfer slips) and a second transaction with the lot rows.
        /// If either transaction fails, the header and its lines are deleted again.
        /// </summary>
        internal int FisEkle(clsFisB gelen, bool _G_C)
        {
            // Optional links become DBNull unless positive, so the columns are written as NULL
            // rather than 0. PROJE_ID, SEVKIYAT_ID, AMBAR_ID2 and UretimID below follow the same
            // rule.
            object CARI_ID;
            if (gelen.CARI_ID > 0)
                CARI_ID = gelen.CARI_ID;
            else
                CARI_ID = DBNull.Value;

            // PROJE_ID is stored in the header's KATEGORI_ID column.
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

            object UretimID;
            if (gelen.UretimID > 0)
                UretimID = gelen.UretimID;
            else
                UretimID = DBNull.Value;

            // DateTime.MinValue means no reservation date and is written as NULL. The same value
            // goes on every line and every copy.
            object Rezerv_Tarihi;
            if (gelen.RezervTarihi == DateTime.MinValue)
                Rezerv_Tarihi = DBNull.Value;
            else
                Rezerv_Tarihi = gelen.RezervTarihi;

            // The header INSERT and SELECT SCOPE_IDENTITY() run in one batch, and the new ID is
            // stored in gelen.ID so the caller's object carries it. ACIKLAMASI and
            // MUSTERI_SIPARIS_NO pass through _ToString, and EKSTRALAR_TOPLAMI is written as 0.
            gelen.ID = MyConnect.Instance.ExecuteScalar_Int(clsGenel.MyConnect, "INSERT INTO LANRERO_" + clsGenel.User.firmaBilgileri.FirmaKodu + "_FBASLIK (CARI_ID, SEVKIYAT_ID, FIS_NO, BELGE_NO, ACIKLAMASI, TARIH, SAAT, AMBAR_ID1, AMBAR_ID2, TUR, MUSTERI_SIPARIS_NO, TESLIM_TARIHI, EKLEYEN_ID, EKLEYEN_TARIHI, EKLEYEN_SAATI, TOPLAM, EKSTRALAR_TOPLAMI, GENEL_TOPLAM, KDV_TUTAR, NET_, URETIM_ID, REZERV_TARIHI, KATEGORI_ID, FATURA_ID, KUR_ID, KUR_BILGISI) VALUES (@CARI_ID, @SEVKIYAT_ID, @FIS_NO, @BELGE_NO, @ACIKLAMASI, @TARIH, @SAAT, @AMBAR_ID1, @AMBAR_ID2, @TUR, @MUSTERI_SIPARIS_NO, @TESLIM_TARIHI, @EKLEYEN_ID, @EKLEYEN_TARIHI, @EKLEYEN_SAATI, @TOPLAM, @EKSTRALAR_TOPLAMI, @GENEL_TOPLAM, @KDV_TUTAR, @NET_, @URETIM_ID, @REZERV_TARIHI, @KATEGORI_ID, @FATURA_ID, @KUR_ID, @KUR_BILGISI); SELECT SCOPE_IDENTITY()", CommandType.Text, 60, out MyConnect.Instance.exp,
                new MyConnect.KomutArgumanlari { Parametre = CARI_ID, ParametreAdi = "@CARI_ID" },
                new MyConnect.KomutArgumanlari { Parametre = SEVKIYAT_ID, ParametreAdi = "@SEVKIYAT_ID" },
                new MyConnect.KomutArgumanlari { Parametre = gelen.FIS_NO, ParametreAdi = "@FIS_NO" },
                new MyConnect.KomutArgumanlari { Parametre = gelen.BELGE_NO, ParametreAdi = "@BELGE_NO" },
                new MyConnect.KomutArgumanlari { Parametre = MyExtension._ToString(gelen.ACIKLAMASI), ParametreAdi = "@ACIKLAMASI" },
                new MyConnect.KomutArgumanlari { Parametre = gelen.TARIH, ParametreAdi = "@TARIH" },
                new MyConnect.KomutArgumanlari { Parametre = gelen.SAAT, ParametreAdi = "@SAAT" },
                new MyConnect.KomutArgumanlari { Parametre = gelen.AMBAR_ID1, ParametreAdi = "@AMBAR_ID1" },
                new MyConnect.KomutArgumanlari { Parametre = AMBAR_ID2, ParametreAdi = "@AMBAR_ID2" },
                new MyConnect.KomutArgumanlari { Parametre = gelen.TUR, ParametreAdi = "@TUR" },
                new MyConnect.KomutArgumanlari { Parametre = MyExtension._ToString(gelen.MUSTERI_SIPARIS_NO), ParametreAdi = "@MUSTERI_SIPARIS_NO" },
                new MyConnect.KomutArgumanlari { Parametre = gelen.TESLIM_TARIHI, ParametreAdi = "@TESLIM_TARIHI" },
                new MyConnect.KomutArgumanlari { Parametre = gelen.EKLEYEN_ID, ParametreAdi = "@EKLEYEN_ID" },
                new MyConnect.KomutArgumanlari { Parametre = gelen.EKLEYEN_TARIHI, ParametreAdi = "@EKLEYEN_TARIHI" },
                new MyConnect.KomutArgumanlari { Parametre = gelen.EKLEYEN_SAATI, ParametreAdi = "@EKLEYEN_SAATI" },
                new MyConnect.KomutArgumanlari { Parametre = gelen.Toplam, ParametreAdi = "@TOPLAM" },
                new MyConnect.KomutArgumanlari { Parametre = 0, ParametreAdi = "@EKSTRALAR_TOPLAMI" },
                new MyConnect.KomutArgumanlari { Parametre = gelen.GenelToplam, ParametreAdi = "@GENEL_TOPLAM" },
                new MyConnect.KomutArgumanlari { Parametre = gelen.KdvToplam, ParametreAdi = "@KDV_TUTAR" },
                new MyConnect.KomutArgumanlari { Parametre = gelen.Net, ParametreAdi = "@NET_" },
                new MyConnect.KomutArgumanlari { Parametre = UretimID, ParametreAdi = "@URETIM_ID" },
                new MyConnect.KomutArgumanlari { Parametre = Rezerv_Tarihi, ParametreAdi = "@REZERV_TARIHI" },
                new MyConnect.KomutArgumanlari { Parametre = PROJE_ID, ParametreAdi = "@KATEGORI_ID" },
                new MyConnect.KomutArgumanlari { Parametre = gelen.FaturaID, ParametreAdi = "@FATURA_ID" },
                new MyConnect.KomutArgumanlari { Parametre = gelen.KurID, ParametreAdi = "@KUR_ID" },
                new MyConnect.KomutArgumanlari { Parametre = gelen.KurDegeri, ParametreAdi = "@KUR_BILGISI" });

            // An ID of 0 means no header identity came back. No lines are attempted in that case,
            // and 0 is returned.
            if (gelen.ID == 0)
                return 0;

            // Line inserts are collected here and sent together through
            // ExecuteNonQuery_WithTransaction, rather than run one at a time.
            List<MyConnect.TransacsionArgumanlari> trans = new List<MyConnect.TransacsionArgumanlari>();
            // Only lines that have an item, are visible and have a positive Miktar are saved.
            // Other lines are skipped without any error.
            foreach (clsSiparisSatirs item in gelen.Satirlar.Where(x => x.ItemID != 0 && x.visi && x.Miktar > 0).ToList())
            {
                object TESLIM_TARIHI;
                if (item.TeslimTarihi == DateTime.MinValue)
                    TESLIM_TARIHI = DBNull.Value;
                else
                    TESLIM_TARIHI = item.TeslimTarihi;

                List<MyConnect.KomutArgumanlari> kom = new List<MyConnect.KomutArgumanlari>();

                kom.Add(new MyConnect.KomutArgumanlari { Parametre = gelen.ID, ParametreAdi = "@BASLIK_ID" });
                // Zero order, consignment, delivery and reservation links are sent as DBNull,
                // keeping those columns NULL.
                if (item.SIPARIS_SATIR_ID == 0)
                    kom.Add(new MyConnect.KomutArgumanlari { Parametre = DBNull.Value, ParametreAdi = "@SIPARIS_SATIR_ID" });
                else
                    kom.Add(new MyConnect.KomutArgumanlari { Parametre = item.SIPARIS_SATIR_ID, ParametreAdi = "@SIPARIS_SATIR_ID" });

                // On a UretimTuketim slip the order header link is written as NULL even when the
                // line has one.
                if (item.SIPARIS_BASLIK_ID == 0 || gelen.TUR == (int)FisTipi.UretimTuketim)
                    kom.Add(new MyConnect.KomutArgumanlari { Parametre = DBNull.Value, ParametreAdi = "@SIPARIS_BASLIK_ID" });
                else
                    kom.Add(new MyConnect.KomutArgumanlari { Parametre = item.SIPARIS_BASLIK_ID, ParametreAdi = "@SIPARIS_BASLIK_ID" });

                if (item.KonsinyeS_ID == 0)
                    kom.Add(new MyConnect.KomutArgumanlari { Parametre = DBNull.Value, ParametreAdi = "@KONSINYE_SATIR_ID" });
                else
                    kom.Add(new MyConnect.KomutArgumanlari { Parametre = item.KonsinyeS_ID, ParametreAdi = "@KONSINYE_SATIR_ID" });

                if (item.KonsinyeB_ID == 0)
                    kom.Add(new MyConnect.KomutArgumanlari { Parametre = DBNull.Value, ParametreAdi = "@KONSINYE_BASLIK_ID" });
                else
                    kom.Add(new MyConnect.KomutArgumanlari { Parametre = item.KonsinyeB_ID, ParametreAdi = "@KONSINYE_BASLIK_ID" });

                // The stored line type depends on the slip. AmbarTransfer lines use KonsinyeCikis,
                // TeklifSiparisTransferFormu lines take the line's SIPARIS_BASLIK_ID value as
                // their type, and every other slip stores its own TUR. The lot lookup after the
                // commit repeats this mapping and must stay in step with it.
                if (gelen.TUR == (int)FisTipi.AmbarTransfer)
                    kom.Add(new MyConnect.KomutArgumanlari { Parametre = (int)FisTipi.KonsinyeCikis, ParametreAdi = "@TURU" });
                else if (gelen.TUR == (int)FisTipi.TeklifSiparisTransferFormu)
                    kom.Add(new MyConnect.KomutArgumanlari { Parametre = item.SIPARIS_BASLIK_ID, ParametreAdi = "@TURU" });
                else
                    kom.Add(new MyConnect.KomutArgumanlari { Parametre = gelen.TUR, ParametreAdi = "@TURU" });


                if (item.IrsaliyeS_ID == 0)
                    kom.Add(new MyConnect.KomutArgumanlari { Parametre = DBNull.Value, ParametreAdi = "@IRSALIYE_SATIR_ID" });
                else
                    kom.Add(new MyConnect.KomutArgumanlari { Parametre = item.IrsaliyeS_ID, ParametreAdi = "@IRSALIYE_SATIR_ID" });

                if (item.IrsaliyeB_ID == 0)
                    kom.Add(new MyConnect.KomutArgumanlari { Parametre = DBNull.Value, ParametreAdi = "@IRSALIYE_BASLIK_ID" });
                else
                    kom.Add(new MyConnect.KomutArgumanlari { Parametre = item.IrsaliyeB_ID, ParametreAdi = "@IRSALIYE_BASLIK_ID" });

                if (item.RezervS_ID == 0)
                    kom.Add(new MyConnect.KomutArgumanlari { Parametre = DBNull.Value, ParametreAdi = "@REZERV_SATIR_ID" });
                else
                    kom.Add(new MyConnect.KomutArgumanlari { Parametre = item.RezervS_ID, ParametreAdi = "@REZERV_SATIR_ID" });

                if (item.RezervB_ID == 0)
                    kom.Add(new MyConnect.KomutArgumanlari { Parametre = DBNull.Value, ParametreAdi = "@REZERV_BASLIK_ID" });
                else
                    kom.Add(new MyConnect.KomutArgumanlari { Parametre = item.RezervB_ID, ParametreAdi = "@REZERV_BASLIK_ID" });

                kom.Add(new MyConnect.KomutArgumanlari { Parametre = item.ItemID, ParametreAdi = "@ITEM_ID" });
                // Lines are stored on AMBAR_ID1; AMBAR_ID2 is used only by the AmbarTransfer copy.
                kom.Add(new MyConnect.KomutArgumanlari { Parametre = gelen.AMBAR_ID1, ParametreAdi = "@AMBAR_ID" });
                kom.Add(new MyConnect.KomutArgumanlari { Parametre = item.BirimID, ParametreAdi = "@BIRIM_ID" });
                kom.Add(new MyConnect.KomutArgumanlari { Parametre = item.Miktar, ParametreAdi = "@MIKTAR" });
                // Every new line starts with YUKLENEN_MIKTAR 0.
                kom.Add(new MyConnect.KomutArgumanlari { Parametre = 0, ParametreAdi = "@YUKLENEN_MIKTAR" });
                kom.Add(new MyConnect.KomutArgumanlari { Parametre = item.Fiyat, ParametreAdi = "@BIRIM_FIYAT" });
                kom.Add(new MyConnect.KomutArgumanlari { Parametre = item.IndirimCesidi, ParametreAdi = "@INDIRIM_TURU" });
                kom.Add(new MyConnect.KomutArgumanlari { Parametre = item.KdvOran, ParametreAdi = "@KDV_ORAN" });
                kom.Add(new MyConnect.KomutArgumanlari { Parametre = item.KdvTutar, ParametreAdi = "@KDV_TUTAR" });
                kom.Add(new MyConnect.KomutArgumanlari { Parametre = item.Tutar, ParametreAdi = "@TUTAR" });
                kom.Add(new MyConnect.KomutArgumanlari { Parametre = MyExtension._ToString(item.MusteriStokKodu), ParametreAdi = "@MUSTERI_STOK_KODU" });
                kom.Add(new MyConnect.KomutArgumanlari { Parametre = TESLIM_TARIHI, ParametreAdi = "@TESLIM_TARIHI" });
                kom.Add(new MyConnect.KomutArgumanlari { Parametre = item.SeriLot, ParametreAdi = "@SERI_LOT" });
                kom.Add(new MyConnect.KomutArgumanlari { Parametre = item.SATIR_NO, ParametreAdi = "@SATIR_NO" });
                // Guid_ is assigned on the item when it is null, so that the lot step after the
                // commit can find this exact row by GUI_ID. The AmbarTransfer copy reuses the same
                // value.
                if (item.Guid_ == null) item.Guid_ = MyExtension._ToString(Guid.NewGuid());
                kom.Add(new MyConnect.KomutArgumanlari { Parametre = item.Guid_, ParametreAdi = "@GUI_ID" });
                // Every line carries the header's reservation date.
                kom.Add(new MyConnect.KomutArgumanlari { Parametre = Rezerv_Tarihi, ParametreAdi = "@REZERV_TARIHI" });

                // On a slip whose ACIKLAMASI is exactly "MKB" (compared case-sensitively),
                // ADET_GRAMI gets the line's Indirim, LOT_NO gets its Kodu and SATIR_REFERANSI
                // gets its Aciklamasi, while INDIRIM is 0. Any other slip puts Indirim in INDIRIM
                // and 0 or empty text in the other three.
                if (gelen.ACIKLAMASI == "MKB")
                {
                    kom.Add(new MyConnect.KomutArgumanlari { Parametre = item.Indirim, ParametreAdi = "@ADET_GRAMI" });
                    kom.Add(new MyConnect.KomutArgumanlari { Parametre = item.Kodu, ParametreAdi = "@LOT_NO" });
                    kom.Add(new MyConnect.KomutArgumanlari { Parametre = 0, ParametreAdi = "@INDIRIM" });
                    kom.Add(new MyConnect.KomutArgumanlari { Parametre = item.Aciklamasi, ParametreAdi = "@SATIR_REFERANSI" });
                }
                else
                {
                    kom.Add(new MyConnect.KomutArgumanlari { Parametre = 0, ParametreAdi = "@ADET_GRAMI" });
                    kom.Add(new MyConnect.KomutArgumanlari { Parametre = "", ParametreAdi = "@LOT_NO" });
                    kom.Add(new MyConnect.KomutArgumanlari { Parametre = item.Indirim, ParametreAdi = "@INDIRIM" });
                    kom.Add(new MyConnect.KomutArgumanlari { Parametre = "", ParametreAdi = "@SATIR_REFERANSI" });
                }

                // The multipliers come from the unit row, and only this loop adds @CARPAN1 and
                // @CARPAN2. The unit must therefore exist in MALZEME_BIRIMI for the queued insert
                // to get all its parameters.
                foreach (DataRow BirimCarpanlari in MyConnect.Instance.ExecuteReader(clsGenel.MyConnect, "SELECT CARPAN1, CARPAN2 FROM LANRERO_" + clsGenel.User.firmaBilgileri.FirmaKodu + "_MALZEME_BIRIMI WHERE ID = " + item.BirimID.ToString(), CommandType.Text, 60, out MyConnect.Instance.exp).Rows)
                {
                    kom.Add(new MyConnect.KomutArgumanlari { Parametre = MyExtension._ToDoubleR(BirimCarpanlari[0]), ParametreAdi = "@CARPAN1" });
                    kom.Add(new MyConnect.KomutArgumanlari { Parametre = MyExtension._ToDoubleR(BirimCarpanlari[1]), ParametreAdi = "@CARPAN2" });
                }

                // The command is queued here, not run. It executes only with the transaction call
                // after the loop.
                trans.Add(new MyConnect.TransacsionArgumanlari
                {
                    KomtTipi = CommandType.Text,
                    Komut = "INSERT INTO LANRERO_" + clsGenel.User.firmaBilgileri.FirmaKodu + "_FSATIR (BASLIK_ID, SIPARIS_SATIR_ID, TURU, ITEM_ID, BIRIM_ID, MIKTAR, YUKLENEN_MIKTAR, BIRIM_FIYAT, INDIRIM_TURU, INDIRIM, KDV_ORAN, KDV_TUTAR, TUTAR, MUSTERI_STOK_KODU, TESLIM_TARIHI, AMBAR_ID, SERI_LOT, SATIR_NO, KONSINYE_SATIR_ID, KONSINYE_BASLIK_ID, REZERV_TARIHI, SIPARIS_BASLIK_ID, IRSALIYE_SATIR_ID, IRSALIYE_BASLIK_ID, REZERV_SATIR_ID, REZERV_BASLIK_ID, ADET_GRAMI, LOT_NO, SATIR_REFERANSI, CARPAN1, CARPAN2, GUI_ID) VALUES (@BASLIK_ID, @SIPARIS_SATIR_ID, @TURU, @ITEM_ID, @BIRIM_ID, @MIKTAR, @YUKLENEN_MIKTAR, @BIRIM_FIYAT, @INDIRIM_TURU, @INDIRIM, @KDV_ORAN, @KDV_TUTAR, @TUTAR, @MUSTERI_STOK_KODU, @TESLIM_TARIHI, @AMBAR_ID, @SERI_LOT, @SATIR_NO, @KONSINYE_SATIR_ID, @KONSINYE_BASLIK_ID, @REZERV_TARIHI, @SIPARIS_BASLIK_ID, @IRSALIYE_SATIR_ID, @IRSALIYE_BASLIK_ID, @REZERV_SATIR_ID, @REZERV_BASLIK_ID, @ADET_GRAMI, @LOT_NO, @SATIR_REFERANSI, @CARPAN1, @CARPAN2, @GUI_ID)",
                    KomutArgumanDizisi = kom.ToArray()
                });
                // kom is cleared so the AmbarTransfer branch starts a fresh list instead of
                // changing the queued parameters.
                kom = null;

                // AmbarTransfer slips get a second row per line, with type 52, on the target
                // warehouse AMBAR_ID2. Its column list is shorter: the consignment, delivery,
                // reservation and order-header links and ADET_GRAMI, LOT_NO and SATIR_REFERANSI
                // are not written.
                if (gelen.TUR == (int)FisTipi.AmbarTransfer)
                {
                    kom = new List<MyConnect.KomutArgumanlari>();
                    kom.Add(new MyConnect.KomutArgumanlari { Parametre = gelen.ID, ParametreAdi = "@BASLIK_ID" });
                    if (item.SIPARIS_SATIR_ID == 0)
                        kom.Add(new MyConnect.KomutArgumanlari { Parametre = DBNull.Value, ParametreAdi = "@SIPARIS_SATIR_ID" });
                    else
                        kom.Add(new MyConnect.KomutArgumanlari { Parametre = item.SIPARIS_SATIR_ID, ParametreAdi = "@SIPARIS_SATIR_ID" });
                    kom.Add(new MyConnect.KomutArgumanlari { Parametre = 52, ParametreAdi = "@TURU" });
                    kom.Add(new MyConnect.KomutArgumanlari { Parametre = item.ItemID, ParametreAdi = "@ITEM_ID" });
                    kom.Add(new MyConnect.KomutArgumanlari { Parametre = gelen.AMBAR_ID2, ParametreAdi = "@AMBAR_ID" });
                    kom.Add(new MyConnect.KomutArgumanlari { Parametre = item.BirimID, ParametreAdi = "@BIRIM_ID" });
                    kom.Add(new MyConnect.KomutArgumanlari { Parametre = item.Miktar, ParametreAdi = "@MIKTAR" });
                    kom.Add(new MyConnect.KomutArgumanlari { Parametre = 0, ParametreAdi = "@YUKLENEN_MIKTAR" });
                    kom.Add(new MyConnect.KomutArgumanlari { Parametre = item.Fiyat, ParametreAdi = "@BIRIM_FIYAT" });
                    kom.Add(new MyConnect.KomutArgumanlari { Parametre = item.IndirimCesidi, ParametreAdi = "@INDIRIM_TURU" });
                    kom.Add(new MyConnect.KomutArgumanlari { Parametre = item.Indirim, ParametreAdi = "@INDIRIM" });
                    kom.Add(new MyConnect.KomutArgumanlari { Parametre = item.KdvOran, ParametreAdi = "@KDV_ORAN" });
                    kom.Add(new MyConnect.KomutArgumanlari { Parametre = item.KdvTutar, ParametreAdi = "@KDV_TUTAR" });
                    kom.Add(new MyConnect.KomutArgumanlari { Parametre = item.Tutar, ParametreAdi = "@TUTAR" });
                    kom.Add(new MyConnect.KomutArgumanlari { Parametre = item.MusteriStokKodu, ParametreAdi = "@MUSTERI_STOK_KODU" });
                    kom.Add(new MyConnect.KomutArgumanlari { Parametre = TESLIM_TARIHI, ParametreAdi = "@TESLIM_TARIHI" });
                    kom.Add(new MyConnect.KomutArgumanlari { Parametre = item.SeriLot, ParametreAdi = "@SERI_LOT" });
                    kom.Add(new MyConnect.KomutArgumanlari { Parametre = item.SATIR_NO, ParametreAdi = "@SATIR_NO" });
                    // The copy shares the main line's GUI_ID, which is why the lot lookup after
                    // the commit also filters on type.
                    if (item.Guid_ == null) item.Guid_ = MyExtension._ToString(Guid.NewGuid());
                    kom.Add(new MyConnect.KomutArgumanlari { Parametre = item.Guid_, ParametreAdi = "@GUI_ID" });
                    kom.Add(new MyConnect.KomutArgumanlari { Parametre = Rezerv_Tarihi, ParametreAdi = "@REZERV_TARIHI" });
                    // The copy reads the same unit multipliers as the main line, again from
                    // MALZEME_BIRIMI.
                    foreach (DataRow BirimCarpanlari in MyConnect.Instance.ExecuteReader(clsGenel.MyConnect, "SELECT CARPAN1, CARPAN2 FROM LANRERO_" + clsGenel.User.firmaBilgileri.FirmaKodu + "_MALZEME_BIRIMI WHERE ID = " + item.BirimID.ToString(), CommandType.Text, 60, out MyConnect.Instance.exp).Rows)
                    {
                        kom.Add(new MyConnect.KomutArgumanlari { Parametre = MyExtension._ToDoubleR(BirimCarpanlari[0]), ParametreAdi = "@CARPAN1" });
                        kom.Add(new MyConnect.KomutArgumanlari { Parametre = MyExtension._ToDoubleR(BirimCarpanlari[1]), ParametreAdi = "@CARPAN2" });
                    }

                    trans.Add(new MyConnect.TransacsionArgumanlari
                    {
                        KomtTipi = CommandType.Text,
                        Komut = "INSERT INTO LANRERO_" + clsGenel.User.firmaBilgileri.FirmaKodu + "_FSATIR (BASLIK_ID, SIPARIS_SATIR_ID, TURU, ITEM_ID, BIRIM_ID, MIKTAR, YUKLENEN_MIKTAR, BIRIM_FIYAT, INDIRIM_TURU, INDIRIM, KDV_ORAN, KDV_TUTAR, TUTAR, MUSTERI_STOK_KODU, TESLIM_TARIHI, AMBAR_ID, SERI_LOT, SATIR_NO, REZERV_TARIHI, CARPAN1, CARPAN2, GUI_ID) VALUES (@BASLIK_ID, @SIPARIS_SATIR_ID, @TURU, @ITEM_ID, @BIRIM_ID, @MIKTAR, @YUKLENEN_MIKTAR, @BIRIM_FIYAT, @INDIRIM_TURU, @INDIRIM, @KDV_ORAN, @KDV_TUTAR, @TUTAR, @MUSTERI_STOK_KODU, @TESLIM_TARIHI, @AMBAR_ID, @SERI_LOT, @SATIR_NO, @REZERV_TARIHI, @CARPAN1, @CARPAN2, @GUI_ID)",
                        KomutArgumanDizisi = kom.ToArray()
                    });
                    kom = null;
                }
            }
            // Runs every queued line insert in one transaction. The header was written before this
            // call, so when the call fails, the else branch deletes it by hand.
            if (MyConnect.Instance.ExecuteNonQuery_WithTransaction(clsGenel.MyConnect, ref MyConnect.Instance.exp, trans.ToArray()))
            {
                trans = null;
                // A new batch is started here; the lot inserts below are added to it and run
                // together.
                trans = new List<MyConnect.TransacsionArgumanlari>();
                // Set when a line that carries lots cannot be found after the commit. It keeps the
                // lot batch from running.
                bool satirBulunamadi = false;
                // Only saved lines that carry lot rows are visited; lines with an empty lot list
                // need no lookup.
                foreach (clsSiparisSatirs item in gelen.Satirlar.Where(x => x.ItemID != 0 && x.visi && x.Miktar > 0 && x.SeriLotlar.Count > 0).ToList())
                {
                    // Finds the committed line by header, GUI_ID and stored type, where 5152 is
                    // stored as 51 and 1819 as the line's SIPARIS_BASLIK_ID. The lots attach to
                    // that main line and not to the type 52 copy.
                    Int32 id = MyConnect.Instance.ExecuteScalar_Int(clsGenel.MyConnect, string.Format(@"SELECT ID FROM LANRERO_{0}_FSATIR WHERE BASLIK_ID = {1} AND GUI_ID = @GUI_ID AND TURU = {2}", clsGenel.User.firmaBilgileri.FirmaKodu, gelen.ID, gelen.TUR == (int)FisTipi.AmbarTransfer ? (int)FisTipi.KonsinyeCikis : gelen.TUR == (int)FisTipi.TeklifSiparisTransferFormu ? item.SIPARIS_BASLIK_ID : gelen.TUR), CommandType.Text, 60, out MyConnect.Instance.exp, new MyConnect.KomutArgumanlari { Parametre = item.Guid_, ParametreAdi = "@GUI_ID" });
                    // id 0 means no committed row matched. Lot rows are still queued with SATIR_ID
                    // 0, but satirBulunamadi keeps the batch from running.
                    if (id == 0) satirBulunamadi = true;
                    if (item.SeriLotlar == null) item.SeriLotlar = new List<clsSeriLot>();
                    foreach (clsSeriLot lot in item.SeriLotlar)
                    {
                        // Each lot row is queued with SATIR_ID set to the line found above. With
                        // _G_C true, MIKTAR takes YuklenecekMiktar and BOY takes CikilacakBoy;
                        // with false, they take Miktar and Boy. A lot with Miktar 300 and
                        // YuklenecekMiktar 120 is therefore stored as 120 when _G_C is true. Every
                        // lot is queued whatever its quantity, and ADET is written from the lot.
                        trans.Add(new MyConnect.TransacsionArgumanlari { KomtTipi = CommandType.Text, Komut = "INSERT INTO LANRERO_" + clsGenel.User.firmaBilgileri.FirmaKodu + $"_SERILOT (TURU, SATIR_ID, ITEM_ID, BIRIM_ID, MIKTAR, LOT_NO, ACIKLAMA, SKT, BARKOD_NO, AMBAR_ID, BOY, EN_ET, CAP_KALINLIK, TAH_MIKTAR, REEL_MIKTAR, G_C,ADET) VALUES (@TURU, @SATIR_ID, @ITEM_ID, @BIRIM_ID, @MIKTAR, @LOT_NO, @ACIKLAMA, GETDATE(), '', @AMBAR_ID, @BOY, @EN_ET, @CAP_KALINLIK, @TAH_MIKTAR, @REEL_MIKTAR, @G_C,@ADET)", KomutArgumanDizisi = new[] { new MyConnect.KomutArgumanlari { Parametre = (gelen.TUR == (int)FisTipi.AmbarTransfer) ? (int)FisTipi.KonsinyeCikis : gelen.TUR, ParametreAdi = "@TURU" },
                        new MyConnect.KomutArgumanlari { Parametre = id, ParametreAdi = "@SATIR_ID" },
                        new MyConnect.KomutArgumanlari { Parametre = item.ItemID, ParametreAdi = "@ITEM_ID" },
                        new MyConnect.KomutArgumanlari { Parametre = item.BirimID, ParametreAdi = "@BIRIM_ID" },
                        new MyConnect.KomutArgumanlari { Parametre = _G_C ? lot.YuklenecekMiktar : lot.Miktar, ParametreAdi = "@MIKTAR" },
                        new MyConnect.KomutArgumanlari { Parametre = lot.LotNo, ParametreAdi = "@LOT_NO" },
                        new MyConnect.KomutArgumanlari { Parametre = MyExtension._ToString(lot.Aciklama), ParametreAdi = "@ACIKLAMA" },
                        new MyConnect.KomutArgumanlari { Parametre = gelen.AMBAR_ID1, ParametreAdi = "@AMBAR_ID" },
                        new MyConnect.KomutArgumanlari { Parametre = (_G_C ? lot.CikilacakBoy : lot.Boy), ParametreAdi = "@BOY" },
                        new MyConnect.KomutArgumanlari { Parametre = 0, ParametreAdi = "@EN_ET" },
                        new MyConnect.KomutArgumanlari { Parametre = 0, ParametreAdi = "@CAP_KALINLIK" },
                        new MyConnect.KomutArgumanlari { Parametre = 0, ParametreAdi = "@TAH_MIKTAR" },
                        new MyConnect.KomutArgumanlari { Parametre = _G_C, ParametreAdi = "@G_C" },
                        new MyConnect.KomutArgumanlari { Parametre = 0, ParametreAdi = "@REEL_MIKTAR" },
                        new MyConnect.KomutArgumanlari { Parametre = lot.ADET, ParametreAdi = "@ADET" } } });
                    }
                }
                // The transaction run here is for the second batch; a line whose ID was not found
                // fails the save as a failed lot insert does.
                if (!satirBulunamadi && MyConnect.Instance.ExecuteNonQuery_WithTransaction(clsGenel.MyConnect, ref MyConnect.Instance.exp, trans.ToArray()))
                {
                    trans = null;
                    // On success the caller gets the new header ID, which gelen.ID also holds.
                    return gelen.ID;
                }
                else
                {
                    // The first error is kept before cleanup. The cleanup deletes would overwrite
                    // MyConnect.Instance.exp, and the saved error is put back so the caller sees
                    // the real cause. Lines are deleted before the header because they point to
                    // it. No lot row was written.
                    Exception ilkHata = MyConnect.Instance.exp;
                    // Deleting by BASLIK_ID removes every committed line of this slip, type 52
                    // copies included.
                    MyConnect.Instance.ExecuteNonQuery(clsGenel.MyConnect, "DELETE FROM LANRERO_" + clsGenel.User.firmaBilgileri.FirmaKodu + "_FSATIR WHERE BASLIK_ID = " + gelen.ID.ToString(), CommandType.Text, 60, out MyConnect.Instance.exp);
                    MyConnect.Instance.ExecuteNonQuery(clsGenel.MyConnect, "DELETE FROM LANRERO_" + clsGenel.User.firmaBilgileri.FirmaKodu + "_FBASLIK WHERE ID = " + gelen.ID.ToString(), CommandType.Text, 60, out MyConnect.Instance.exp);
                    MyConnect.Instance.exp = ilkHata;
                    // 0 signals failure to the caller; gelen.ID still holds the ID of the header
                    // that was just deleted.
                    return 0;
                }
            }
            else
            {
                // The line transaction failed. The same cleanup runs as in the lot failure branch:
                // the first error is saved, lines are deleted before the header, and the saved
                // error is put back.
                Exception ilkHata = MyConnect.Instance.exp;
                MyConnect.Instance.ExecuteNonQuery(clsGenel.MyConnect, "DELETE FROM LANRERO_" + clsGenel.User.firmaBilgileri.FirmaKodu + "_FSATIR WHERE BASLIK_ID = " + gelen.ID.ToString(), CommandType.Text, 60, out MyConnect.Instance.exp);
                MyConnect.Instance.ExecuteNonQuery(clsGenel.MyConnect, "DELETE FROM LANRERO_" + clsGenel.User.firmaBilgileri.FirmaKodu + "_FBASLIK WHERE ID = " + gelen.ID.ToString(), CommandType.Text, 60, out MyConnect.Instance.exp);
                MyConnect.Instance.exp = ilkHata;
                // 0 tells the caller the slip was not saved; the error from the line transaction
                // is in MyConnect.Instance.exp.
                return 0;
            }
        }
    }
}
