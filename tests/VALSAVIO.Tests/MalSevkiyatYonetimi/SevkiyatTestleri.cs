/*
 * Integration tests for the dispatch screen frmMalSevkiyatBasla and the code around it, run
 * against a shared database. The static helpers seed the database through Sql: a lot-tracked
 * material with its KG unit, a sales order with lines, lot references for those lines, and slips
 * of a given type with one lot row each. Each test then opens a form, clicks its buttons and ticks
 * its grid boxes. A DialogYanitlayici answers the dialogs the form opens, and it must be in place
 * before the click that opens them. After that, the test queries FBASLIK, FSATIR, SERILOT or the
 * lot views to check what was written. Firmada changes the global clsGenel.SecilenFirma only for
 * the duration of its action. The "Veritabani" collection keeps these tests from running in
 * parallel with other tests in that collection.
 */
using DevExpress.XtraGrid.Views.Grid;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using VALSAVIO.Genel;
using VALSAVIO.MalSevkiyatYonetimi;
using Xunit;
using static VALSAVIO.Tests.Yardimci;

namespace VALSAVIO.Tests.MalSevkiyatYonetimi
{
    /// <summary>
    /// The dispatch screen frmMalSevkiyatBasla opened as the shipment list opens it, the dialogs it
    /// opens, the reservation after dispatch, the leftover lots and the SMS gateway.
    /// </summary>
    [Collection("Veritabani")]
    public class SevkiyatTestleri
    {
        /// <summary>A lot-tracked round bar S235 Ø50 with a 1:1 KG unit; a new shape row unless sekil is given.</summary>
        static int Malzeme(out int birim, int sekil = 0, int grup = 0, int tedarikci = 0, int mensei = 0, string kodu = null)
        {
            // Callers that pass a shape share one category row; the leftover-lot test relies on
            // this so that two materials have the same shape.
            if (sekil == 0) sekil = Sql("INSERT INTO LANRERO_{0}_KATEGORI (ACIKLAMA) VALUES ('YUVARLAK'); SELECT SCOPE_IDENTITY()");
            // KODU and LOGO_KODU both receive the generated code, and SERI_LOT = 1 turns on lot
            // tracking. The group, supplier and origin stay 0 unless they are given.
            int item = Sql("INSERT INTO LANRERO_{0}_MALZEME (KODU, LOGO_KODU, KALITE, YUZEY, CAP_KALINLIK, EN_ET, SERI_LOT, DURUMU, SEKIL_ID, UST_GRUP, TEDARIKCI_ID, MENSEI_ID) VALUES (@p0, @p0, 'S235', 'HADDE', 50, 0, 1, 0, @p1, @p2, @p3, @p4); SELECT SCOPE_IDENTITY()",
                kodu ?? "MZ" + Kisa(), sekil, grup, tedarikci, mensei);
            // The unit row needs the material's ID, so it can only be inserted after the material;
            // the next statement then links the material back to it as its main unit.
            birim = Sql("INSERT INTO LANRERO_{0}_MALZEME_BIRIMI (ITEM_ID, KODU, ANABIRIM, CARPAN1, CARPAN2) VALUES (@p0, 'KG', 1, 1, 1); SELECT SCOPE_IDENTITY()", item);
            Sql("UPDATE LANRERO_{0}_MALZEME SET ANABIRIM_ID = @p0 WHERE ID = @p1", birim, item);
            return item;
        }

        /// <summary>An open sales order (TUR 1) of the signed-in user, foreman set, for a new customer; one line per quantity.</summary>
        static int Siparis(int item, int birim, out int[] satirlar, params double[] miktarlar)
        {
            // Each order gets a new customer row, so renaming one order's customer, as the
            // reservation-warning test does, changes no other order.
            int cari = Sql("INSERT INTO LANRERO_{0}_CARILER (ACIKLAMASI) VALUES (@p0); SELECT SCOPE_IDENTITY()", "MÜŞTERİ " + Kisa());
            // BELGE_NO 'B-1' and MUSTERI_SIPARIS_NO 'MS-1' are the values the first test expects
            // to find copied onto the dispatch slip header.
            int id = Sql("INSERT INTO LANRERO_{0}_SIPARIS_B (FIS_NO, TUR, CARI_ID, AMBAR_ID, BELGE_NO, MUSTERI_SIPARIS_NO, TARIH, TESLIM_TARIHI, DEPO_PERSONELI, DEPOCU_ID, ACIK_MI) VALUES (@p0, 1, @p1, 1, 'B-1', 'MS-1', @p2, @p2, 1, 1, 0); SELECT SCOPE_IDENTITY()",
                "SIP" + Kisa(), cari, DateTime.Today);
            // Line numbers start at 1 and follow the order of the quantities. The returned IDs are
            // in that same order, so satirlar[0] is the line for the first quantity. Unit price 10
            // and VAT 20 are fixed.
            satirlar = miktarlar.Select((m, i) => Sql("INSERT INTO LANRERO_{0}_SIPARIS_S (BASLIK_ID, TUR, SATIR_NO, ITEM_ID, BIRIM_ID, CARPAN1, CARPAN2, MIKTAR, BIRIM_FIYAT, KDV_ORAN) VALUES (@p0, 1, @p1, @p2, @p3, 1, 1, @p4, 10, 20); SELECT SCOPE_IDENTITY()",
                id, i + 1, item, birim, m)).ToArray();
            return id;
        }

        /// <summary>A lot reserved for an order line (LOT_REFERANSLARI): kilo to take, 3000 mm of a 6000 mm bar.</summary>
        static void Referans(int satir, string lot, double kilo)
        {
            // Every reference states the same 6000 mm, 500 kg bar with 3000 mm to take. That is
            // why dispatched lot rows are later expected with BOY = 3000 whatever their kilo.
            // NEWID() gives each reference its own GUI.
            Sql("INSERT INTO LANRERO_{0}_LOT_REFERANSLARI (SATIR_ID, LOT_ID, LOT_NO, LOT_BOY, LOT_KILO, CIKILACAK_BOY, CIKILACAK_KILO, GUI, ADET) VALUES (@p0, 0, @p1, 6000, 500, 3000, @p2, NEWID(), 1)", satir, lot, kilo);
        }

        /// <summary>A slip line of type tur with one lot row (a new slip unless fis is given); TUR 3 brings stock in, others take it out. Returns the slip ID.</summary>
        static int Hareket(int tur, int item, int birim, string lot, double kilo, double boy = 6000, int adet = 1, int ambar = 1, int siparis = 0, int satir = 0, int fis = 0)
        {
            // When fis is given, the new line goes on that existing slip; several tests use this
            // to put lots for different lines on one dispatch slip.
            if (fis == 0) fis = Sql("INSERT INTO LANRERO_{0}_FBASLIK (FIS_NO, TUR, AMBAR_ID1, TARIH) VALUES ('TEST', @p0, @p1, NOW()); SELECT SCOPE_IDENTITY()", tur, ambar);
            // The line quantity equals the lot row's kilo, so each slip line carries exactly one
            // lot row of the same amount.
            int fs = Sql("INSERT INTO LANRERO_{0}_FSATIR (BASLIK_ID, TURU, SIPARIS_BASLIK_ID, SIPARIS_SATIR_ID, ITEM_ID, BIRIM_ID, AMBAR_ID, MIKTAR, SERI_LOT) VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7, 1); SELECT SCOPE_IDENTITY()",
                fis, tur, siparis, satir, item, birim, ambar, kilo);
            // boy and adet go to the lot row unchanged; the warehouse balance test uses adet 2 and
            // boy 3000 to get different lengths.
            Sql("INSERT INTO LANRERO_{0}_SERILOT (TURU, SATIR_ID, ITEM_ID, BIRIM_ID, AMBAR_ID, LOT_NO, MIKTAR, BOY, ADET, G_C) VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7, @p8, @p9)",
                tur, fs, item, birim, ambar, lot, kilo, boy, adet, tur != 3);
            return fis;
        }

        /// <summary>Opens the dispatch screen as the shipment list does, shown so that Load runs.</summary>
        static frmMalSevkiyatBasla Ac(int siparis)
        {
            // The constructor receives the order ID, today's date as dd/MM/yyyy text and fixed
            // header texts; the caller owns the form and disposes it with using.
            var frm = new frmMalSevkiyatBasla(siparis, DateTime.Today.ToString("dd/MM/yyyy"), "SIP", 1, "MÜŞTERİ");
            // Show instead of ShowDialog keeps the form modeless, so the test thread goes on and
            // can click the form's buttons itself.
            frm.Show();
            return frm;
        }

        /// <summary>
        /// An answer for frmUrunSecimi run once its Load is over: Load pumps messages while the wait
        /// form shows (stand-in SplashScreenManager), so an earlier answer would close it mid-Load.
        /// </summary>
        static Action<Form> UrunlerGelince(Action<Form> yanit)
        {
            return f =>
            {
                // The timer runs on the UI thread and checks every 50 ms whether the product grid
                // has been filled.
                var zamanlayici = new System.Windows.Forms.Timer { Interval = 50 };
                zamanlayici.Tick += (s, e) =>
                {
                    // The ÜRÜNÜ SEÇ column counts as the sign that Load is over; until it appears,
                    // the tick simply returns and the answer waits.
                    if (!Alan<GridView>(f, "gridView1").Columns.Any(c => c.Caption == "ÜRÜNÜ SEÇ")) return;
                    // The timer is disposed before the answer runs, so the answer runs once even
                    // if it pumps messages and another tick would be due.
                    zamanlayici.Dispose();
                    yanit(f);
                };
                zamanlayici.Start();
            };
        }

        /// <summary>Clicks a check box cell of a grid as the user does (the stand-in grid toggles it when it is editable).</summary>
        static void KutuyaTikla(GridView gv, int satir, string baslik)
        {
            // The inner DataGridView field is read, and the row is focused first, so the click
            // applies to the row being ticked.
            var grid = Alan<DataGridView>(gv, "grid");
            gv.FocusedRowHandle = satir;
            // The column is found by its header text; First throws if no column has that header.
            int sutun = grid.Columns.Cast<DataGridViewColumn>().First(c => c.HeaderText == baslik).Index;
            // The non-public OnCellClick handler is invoked by reflection with built event
            // arguments, which is the same path a mouse click on that cell takes.
            typeof(GridView).GetMethod("OnCellClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(gv, new object[] { grid, new DataGridViewCellEventArgs(sutun, satir) });
        }

        /// <summary>Opens a line's lots with its LOTLAR button and ticks the named lots' YÜKLENDİ boxes.</summary>
        static void LotIsaretle(Form frm, int satir, params string[] lotlar)
        {
            var gv = Alan<GridView>(frm, "gridView1");
            ButonaBas(gv, satir, "LOTLAR");
            // The detail view at relation index 0 holds the lot rows that the LOTLAR button opened
            // under that line.
            var detay = (GridView)gv.GetDetailView(satir, 0);
            // Each lot is found by the text in detail column 1; First throws if the line has no
            // lot with that number.
            foreach (string lot in lotlar)
                KutuyaTikla(detay, Enumerable.Range(0, detay.RowCount).First(i => (string)detay.GetRowCellValue(i, detay.Columns[1]) == lot), "YÜKLENDİ");
        }

        static void Firmada(clsGenel.FirmaSecimi firma, Action is_)
        {
            // The global selection is restored in finally, so a failing assertion inside the
            // action still leaves later tests on the previous company.
            var onceki = clsGenel.SecilenFirma;
            clsGenel.SecilenFirma = firma;
            try { is_(); }
            finally { clsGenel.SecilenFirma = onceki; }
        }

        [Fact]
        public void ListedenSevkiyat_TumLotlarYuklenir_StiIrsaliyesiSatirVeLotlariylaYazilirSiparisListedenCikar()
        {
            int item = Malzeme(out int birim);
            int id = Siparis(item, birim, out int[] satirlar, 300, 150);
            string a = "A" + Kisa(), b = "B" + Kisa(), c = "C" + Kisa();
            Referans(satirlar[0], a, 200);
            Referans(satirlar[0], b, 100);
            Referans(satirlar[1], c, 150);
            // An existing TUR 12 slip stands for the old reservation; the last assertions expect
            // it to be deleted.
            int eskiRezerv = Hareket(12, item, birim, a, 300, siparis: id, satir: satirlar[0]);
            // Takes the highest number among STI slips, read as six digits after the prefix. The
            // new dispatch slip is then expected to be the next one: with 41 here it would be
            // STI000042.
            int sonNo = Sql("SELECT ISNULL(MAX(CONVERT(int, SUBSTRING(FIS_NO, 4, 6))), 0) FROM LANRERO_{0}_FBASLIK WHERE TUR = 7 AND FIS_NO LIKE 'STI%'");

            // The answerer is set up before the click that opens the dispatch screen. Its first
            // answer ticks all the lots and saves, and Evet answers the dialog after that.
            using (var liste = new frmMalSevkiyatListesi())
            using (new DialogYanitlayici(Sonra(f => { LotIsaretle(f, 0, a, b); LotIsaretle(f, 1, c); Tikla(f, "btnKaydet"); }), Evet))
            {
                var gv = Alan<GridView>(liste, "gridView1");
                Assert.Contains(id, Listelenen(liste));
                gv.FocusedRowHandle = Array.IndexOf(Listelenen(liste), id);
                Tikla(liste, "btnMalKabuleBasla");
                // A fully dispatched order no longer appears in the shipment list once the screen
                // closes.
                Assert.DoesNotContain(id, Listelenen(liste));
            }

            int fis = Sql("SELECT ID FROM LANRERO_{0}_FBASLIK WHERE TUR = 7 AND FIS_NO = @p0", "STI" + (sonNo + 1).ToString("000000"));
            // The slip header must carry the order's customer, warehouse 1, both document numbers
            // and AKTARILSIN = 1.
            Assert.Equal(1, Sql("SELECT COUNT(*) FROM LANRERO_{0}_FBASLIK AS FB INNER JOIN LANRERO_{0}_SIPARIS_B AS SB ON SB.CARI_ID = FB.CARI_ID WHERE FB.ID = @p0 AND SB.ID = @p1 AND FB.AMBAR_ID1 = 1 AND FB.BELGE_NO = 'B-1' AND FB.MUSTERI_SIPARIS_NO = 'MS-1' AND FB.AKTARILSIN = 1", fis, id));
            Assert.Equal(2, Sql("SELECT COUNT(*) FROM LANRERO_{0}_FSATIR WHERE BASLIK_ID = @p0", fis));
            Assert.Equal(2, Sql("SELECT COUNT(*) FROM LANRERO_{0}_FSATIR WHERE BASLIK_ID = @p0 AND TURU = 7 AND SIPARIS_BASLIK_ID = @p1 AND ITEM_ID = @p2 AND ((SIPARIS_SATIR_ID = @p3 AND MIKTAR = 300) OR (SIPARIS_SATIR_ID = @p4 AND MIKTAR = 150))", fis, id, item, satirlar[0], satirlar[1]));
            // Three lot rows: each has the kilo from its reference and BOY 3000 from
            // CIKILACAK_BOY.
            Assert.Equal(3, Sql("SELECT COUNT(*) FROM LANRERO_{0}_SERILOT AS SL INNER JOIN LANRERO_{0}_FSATIR AS FS ON SL.SATIR_ID = FS.ID WHERE FS.BASLIK_ID = @p0 AND SL.TURU = 7 AND SL.G_C = 1 AND SL.BOY = 3000 AND " +
                "((FS.SIPARIS_SATIR_ID = @p1 AND SL.LOT_NO = @p3 AND SL.MIKTAR = 200) OR (FS.SIPARIS_SATIR_ID = @p1 AND SL.LOT_NO = @p4 AND SL.MIKTAR = 100) OR (FS.SIPARIS_SATIR_ID = @p2 AND SL.LOT_NO = @p5 AND SL.MIKTAR = 150))", fis, satirlar[0], satirlar[1], a, b, c));
            // Nothing is left to reserve: the old reservation slip goes and no new one comes.
            Assert.Equal(0, Sql("SELECT COUNT(*) FROM LANRERO_{0}_FBASLIK WHERE ID = @p0", eskiRezerv));
            Assert.Equal(0, Sql("SELECT COUNT(*) FROM LANRERO_{0}_FSATIR WHERE TURU = 12 AND SIPARIS_BASLIK_ID = @p0", id));
        }

        [Fact]
        public void BaskaSipariseRezerveLot_YalnizAcikSiparisUyarilir_DurdurKaydetmez_DevamEtKaydeder()
        {
            int item = Malzeme(out int birim);
            string lot = "L" + Kisa();
            int id = Siparis(item, birim, out int[] satirlar, 300);
            Referans(satirlar[0], lot, 300);
            // Three more orders reserve the same lot: acik stays open, iptal is cancelled through
            // IPTAL_EDEN, and biten is fully dispatched by the TUR 7 slip below. Only acik is
            // expected in the warning.
            int acik = Siparis(item, birim, out int[] acikSatir, 100);
            int iptal = Siparis(item, birim, out int[] iptalSatir, 100);
            int biten = Siparis(item, birim, out int[] bitenSatir, 100);
            foreach (int s in new[] { acikSatir[0], iptalSatir[0], bitenSatir[0] }) Referans(s, lot, 100);
            // The slip number and customer name are set to fixed texts so that the whole warning
            // line can be compared.
            Sql("UPDATE LANRERO_{0}_SIPARIS_B SET FIS_NO = 'SIP-BEKLEYEN' WHERE ID = @p0", acik);
            Sql("UPDATE LANRERO_{0}_CARILER SET ACIKLAMASI = 'BETA METAL' WHERE ID = (SELECT CARI_ID FROM LANRERO_{0}_SIPARIS_B WHERE ID = @p0)", acik);
            Sql("UPDATE LANRERO_{0}_SIPARIS_B SET IPTAL_EDEN = 1 WHERE ID = @p0", iptal);
            Hareket(7, item, birim, lot, 100, siparis: biten, satir: bitenSatir[0]);
            var uyarilar = new List<string>();

            using (var frm = Ac(id))
            {
                LotIsaretle(frm, 0, lot);
                using (var yanit = new DialogYanitlayici(Evet, f =>
                {
                    var gv = Alan<GridView>(f, "gridView1");
                    // Collects the column 0 text of every warning row before pressing DURDUR.
                    uyarilar.AddRange(Enumerable.Range(0, gv.RowCount).Select(i => (string)gv.GetRowCellValue(i, gv.Columns[0])));
                    Tikla(f, "DURDUR");
                }))
                {
                    Tikla(frm, "btnKaydet");
                    // Evet answers the first dialog, so the warning list is the second dialog the
                    // answerer sees.
                    Assert.StartsWith("frmUyari", yanit.Gorulen[1]);
                }
                Assert.Equal(new[] { "LOT NO: " + lot + " - SİPARİŞ NO: SIP-BEKLEYEN - MÜŞTERİ: BETA METAL" }, uyarilar);
                Assert.True(frm.Visible);
                // After DURDUR the form stays open and no dispatch line has been written for the
                // order line.
                Assert.Equal(0, Sql("SELECT COUNT(*) FROM LANRERO_{0}_FSATIR WHERE SIPARIS_SATIR_ID = @p0", satirlar[0]));

                // Saving again and choosing DEVAM ET writes the dispatch and closes the form.
                using (new DialogYanitlayici(Evet, f => Tikla(f, "DEVAM ET")))
                    Tikla(frm, "btnKaydet");
                Assert.True(frm.IsDisposed);
            }
            Assert.Equal(1, Sql("SELECT COUNT(*) FROM LANRERO_{0}_FSATIR WHERE SIPARIS_SATIR_ID = @p0 AND TURU = 7 AND MIKTAR = 300", satirlar[0]));
        }

        [Fact]
        public void UrunDegistir_DorvezoSecilenUrunuSiparisVeRezervSatirinaYazar_SatirYenidenOkunur()
        {
            int eski = Malzeme(out int birim);
            // The old material is made its own upper group; the new one is created with that
            // group, so both belong to the same group.
            Sql("UPDATE LANRERO_{0}_MALZEME SET UST_GRUP = @p0 WHERE ID = @p0", eski);
            string kodu = "YENİ-" + Kisa();
            int yeni = Malzeme(out int yeniBirim, grup: eski, kodu: kodu);
            // Gives the new product a stock quantity of 500 in URUN_MIKTARLARI.
            Sql("INSERT INTO LANRERO_{0}_URUN_MIKTARLARI (MZID, MIKTAR) VALUES (@p0, 500)", yeni);
            int id = Siparis(eski, birim, out int[] satirlar, 100);
            // A TUR 12 line for the order line; the test expects the product change to rewrite
            // this line as well.
            Hareket(12, eski, birim, "R" + Kisa(), 100, siparis: id, satir: satirlar[0]);
            bool secilebilir = false;
            clsModel satir = null;

            Firmada(clsGenel.FirmaSecimi.Dorvezo, () =>
            {
                using (var frm = Ac(id))
                using (new DialogYanitlayici(UrunlerGelince(f =>
                {
                    var gv = Alan<GridView>(f, "gridView1");
                    // Records whether the selection column is visible under Dorvezo; the other
                    // product test expects it to be hidden under Tallalio.
                    secilebilir = gv.Columns.First(c => c.Caption == "ÜRÜNÜ SEÇ").Visible;
                    ButonaBas(gv, Odakla(f, yeni), "ÜRÜNÜ SEÇ");
                }), Evet))
                {
                    ButonaBas(Alan<GridView>(frm, "gridView1"), 0, "ÜRÜN DEĞİŞTİR");
                    // Reads the form's line list after the change; Single also asserts that the
                    // order still has exactly one line.
                    satir = Alan<List<clsModel>>(frm, "liste").Single();
                }
            });

            Assert.True(secilebilir);
            Assert.Equal(kodu, satir.UrunKodu);
            // Both the order line and its reservation line must now point at the new material and
            // its own unit, not the old unit.
            Assert.Equal(1, Sql("SELECT COUNT(*) FROM LANRERO_{0}_SIPARIS_S WHERE ID = @p0 AND ITEM_ID = @p1 AND BIRIM_ID = @p2", satirlar[0], yeni, yeniBirim));
            Assert.Equal(1, Sql("SELECT COUNT(*) FROM LANRERO_{0}_FSATIR WHERE SIPARIS_SATIR_ID = @p0 AND TURU = 12 AND ITEM_ID = @p1 AND BIRIM_ID = @p2", satirlar[0], yeni, yeniBirim));
        }

        [Fact]
        public void ArtikLot_StoktaKalanSunulur_RafaAktarFrfIleDuserDvrIleArtikUruneEkler()
        {
            // One shape row shared by the dispatched material and the leftover card; its ACIKLAMA
            // is the first word of the offered text.
            int sekil = Sql("INSERT INTO LANRERO_{0}_KATEGORI (ACIKLAMA) VALUES ('YUVARLAK'); SELECT SCOPE_IDENTITY()");
            int item = Malzeme(out int birim, sekil);
            // A card of the same shape and size, with supplier 18 and origin 19, for the leftover
            // to be entered under.
            int artik = Malzeme(out int artikBirim, sekil, tedarikci: 18, mensei: 19);
            string lot = "A" + Kisa();
            // 500 kg of the lot comes into stock on a TUR 3 slip, so 200 remain after the 300 is
            // dispatched.
            Hareket(3, item, birim, lot, 500);
            int id = Siparis(item, birim, out int[] satirlar, 300);
            Referans(satirlar[0], lot, 300);
            var sunulan = new List<string>();

            using (var frm = Ac(id))
            using (var yanit = new DialogYanitlayici(Evet, f => f.Close(), Sonra(f =>
            {
                var gv = Alan<GridView>(f, "gridView1");
                // Columns 3, 8, 9 and 10 of each offered row, joined with spaces, give the text
                // compared below.
                sunulan.AddRange(Enumerable.Range(0, gv.RowCount).Select(i => string.Join(" ", new[] { 3, 8, 9, 10 }.Select(k => gv.GetRowCellValue(i, gv.Columns[k])))));
                // Ticks the # box of the first offered row and moves the ticked rows to the shelf.
                KutuyaTikla(gv, 0, "#");
                Tikla(f, "btnSecilenleriRafaAktar");
            }), Evet))
            {
                LotIsaretle(frm, 0, lot);
                Tikla(frm, "btnKaydet");
                Assert.Single(yanit.Gorulen, g => g.StartsWith("ReportPreviewForm")); // the package's lot label
            }

            // 500 in stock, 300 (3000 mm of 6000) dispatched: 200 and 3000 mm are left.
            Assert.Equal(new[] { "YUVARLAK " + lot + " 200 3000" }, sunulan);
            // An FRF slip of TUR 5 takes the 200 kg, 3000 mm left out of the lot (G_C = 1).
            Assert.Equal(1, Sql("SELECT COUNT(*) FROM LANRERO_{0}_FBASLIK AS FB INNER JOIN LANRERO_{0}_FSATIR AS FS ON FS.BASLIK_ID = FB.ID INNER JOIN LANRERO_{0}_SERILOT AS SL ON SL.SATIR_ID = FS.ID " +
                "WHERE FB.TUR = 5 AND FB.FIS_NO LIKE 'FRF%' AND FB.AMBAR_ID1 = 1 AND FS.TURU = 5 AND FS.ITEM_ID = @p0 AND FS.BIRIM_ID = @p1 AND FS.MIKTAR = 200 AND SL.LOT_NO = @p2 AND SL.MIKTAR = 200 AND SL.BOY = 3000 AND SL.G_C = 1", item, birim, lot));
            // A DVR slip of TUR 1 enters the same 200 kg on the leftover card under lot
            // '1122334455' (G_C = 0).
            Assert.Equal(1, Sql("SELECT COUNT(*) FROM LANRERO_{0}_FBASLIK AS FB INNER JOIN LANRERO_{0}_FSATIR AS FS ON FS.BASLIK_ID = FB.ID INNER JOIN LANRERO_{0}_SERILOT AS SL ON SL.SATIR_ID = FS.ID " +
                "WHERE FB.TUR = 1 AND FB.FIS_NO LIKE 'DVR%' AND FB.AMBAR_ID1 = 1 AND FS.TURU = 1 AND FS.ITEM_ID = @p0 AND FS.BIRIM_ID = @p1 AND FS.MIKTAR = 200 AND SL.LOT_NO = '1122334455' AND SL.MIKTAR = 200 AND SL.G_C = 0", artik, artikBirim));
            // Not counting reservations, the original lot's balance is 0: 500 in, 300 dispatched
            // and 200 moved out on the FRF slip.
            Assert.Equal(0, Sql("SELECT SUM([ANA MİKTAR]) FROM DBO.LotListesi{0} WHERE ITEM_ID = @p0 AND LOT_NO = @p1 AND TUR <> 12", item, lot));
        }

        [Fact]
        public void ArtikLot_EslesenArtikKartYoksa_PaketKendiUrunuyleGeriGirer()
        {
            int item = Malzeme(out int birim);
            string lot = "A" + Kisa();
            Hareket(3, item, birim, lot, 500);
            int id = Siparis(item, birim, out int[] satirlar, 300);
            Referans(satirlar[0], lot, 300);

            using (var frm = Ac(id))
            using (new DialogYanitlayici(Evet, f => f.Close(), Sonra(f =>
            {
                // The same answer sequence as the test above, but no matching leftover card exists
                // here.
                KutuyaTikla(Alan<GridView>(f, "gridView1"), 0, "#");
                Tikla(f, "btnSecilenleriRafaAktar");
            }), Evet))
            {
                LotIsaretle(frm, 0, lot);
                Tikla(frm, "btnKaydet");
            }

            // No card of supplier 18 and origin 19 has the package's size: the 200 left comes back under its own product.
            Assert.Equal(200, Sql("SELECT SUM([ANA MİKTAR]) FROM DBO.LotListesi{0} WHERE ITEM_ID = @p0 AND LOT_NO = '1122334455' AND TUR = 1", item));
        }

        [Fact]
        public void RezervFisi_KismiSevkiyattanSonra_EskisiSilinirYenisiSiparisinKalaniniKapsar()
        {
            int item = Malzeme(out int birim);
            int id = Siparis(item, birim, out int[] satirlar, 500, 300);
            string a = "A" + Kisa(), b = "B" + Kisa(), c = "C" + Kisa();
            Referans(satirlar[0], a, 300);
            Referans(satirlar[0], b, 200);
            Referans(satirlar[1], c, 300);
            // The old reservation slip; after saving, it must be gone and a single new TUR 12 slip
            // must replace it.
            int eski = Hareket(12, item, birim, a, 500, siparis: id, satir: satirlar[0]);

            using (var frm = Ac(id))
            using (new DialogYanitlayici(Evet))
            {
                LotIsaretle(frm, 0, a);
                Tikla(frm, "btnKaydet");
            }

            Assert.Equal(300, Sql("SELECT SUM(MIKTAR) FROM LANRERO_{0}_FSATIR WHERE TURU = 7 AND SIPARIS_SATIR_ID = @p0", satirlar[0]));
            Assert.Equal(0, Sql("SELECT COUNT(*) FROM LANRERO_{0}_FBASLIK WHERE ID = @p0", eski));
            Assert.Equal(1, Sql("SELECT COUNT(DISTINCT BASLIK_ID) FROM LANRERO_{0}_FSATIR WHERE TURU = 12 AND SIPARIS_BASLIK_ID = @p0", id));
            // MAX gives the new slip's ID, since the assertion above allows only one slip.
            int rezerv = Sql("SELECT MAX(BASLIK_ID) FROM LANRERO_{0}_FSATIR WHERE TURU = 12 AND SIPARIS_BASLIK_ID = @p0", id);
            Assert.Equal(1, Sql("SELECT COUNT(*) FROM LANRERO_{0}_FBASLIK WHERE ID = @p0 AND TUR = 12 AND AMBAR_ID1 = 1", rezerv));
            // 500 - 300 left on line 1, line 2 untouched; each lot keeps its own remainder (A fully taken: 0),
            // so a line's lot rows add up to its remainder.
            Assert.Equal(2, Sql("SELECT COUNT(*) FROM LANRERO_{0}_FSATIR WHERE BASLIK_ID = @p0", rezerv));
            Assert.Equal(2, Sql("SELECT COUNT(*) FROM LANRERO_{0}_FSATIR WHERE BASLIK_ID = @p0 AND ITEM_ID = @p1 AND ((SIPARIS_SATIR_ID = @p2 AND MIKTAR = 200) OR (SIPARIS_SATIR_ID = @p3 AND MIKTAR = 300))", rezerv, item, satirlar[0], satirlar[1]));
            Assert.Equal(3, Sql("SELECT COUNT(*) FROM LANRERO_{0}_SERILOT AS SL INNER JOIN LANRERO_{0}_FSATIR AS FS ON SL.SATIR_ID = FS.ID WHERE FS.BASLIK_ID = @p0", rezerv));
            Assert.Equal(3, Sql("SELECT COUNT(*) FROM LANRERO_{0}_SERILOT AS SL INNER JOIN LANRERO_{0}_FSATIR AS FS ON SL.SATIR_ID = FS.ID WHERE FS.BASLIK_ID = @p0 AND SL.TURU = 12 AND SL.G_C = 1 AND " +
                "((FS.SIPARIS_SATIR_ID = @p1 AND ((SL.LOT_NO = @p3 AND SL.MIKTAR = 0) OR (SL.LOT_NO = @p4 AND SL.MIKTAR = 200))) OR (FS.SIPARIS_SATIR_ID = @p2 AND SL.LOT_NO = @p5 AND SL.MIKTAR = 300))", rezerv, satirlar[0], satirlar[1], a, b, c));
        }

        [Fact]
        public void SmsGonder_AgGecidininYanitlari_KabuldeMesajKaydedilir_HatalardaKodunMetniDoner()
        {
            string kok = AppDomain.CurrentDomain.BaseDirectory;
            // Walks up from the output folder to the folder holding the solution; the gateway
            // script's relative path is resolved from there.
            while (!File.Exists(Path.Combine(kok, "VALSAVIO.sln")))
                kok = Path.GetDirectoryName(kok);
            // The port comes from the SmsAdresi setting, so the API and the script meet on the
            // same port.
            int port = new Uri(ConfigurationManager.AppSettings["SmsAdresi"]).Port;
            string ka = "KA" + Kisa(), kayit = Path.GetTempFileName();
            Func<bool> dinliyor = () => { try { using (new TcpClient("127.0.0.1", port)) return true; } catch (SocketException) { return false; } };
            // The port must be free beforehand, so that every reply comes from the script started
            // here.
            Assert.False(dinliyor(), "port " + port + " is already in use");
            // A unique user name with password SIFRE; the script is started with the same pair,
            // and the cleanup deletes the row by that name.
            Sql("INSERT INTO LANRERO_GENEL_PARAMETRELER (M_GONDERICI_ADI, M_KULLANICI_ADI, M_SIFRE) VALUES ('VALSAVIO', @p0, 'SIFRE')", ka);
            // python3 must be on PATH. The script writes each accepted message to the temporary
            // file kayit.
            var gecit = Process.Start(new ProcessStartInfo("python3", $"stubs/sms/smsgw.py --port {port} --ka {ka} --pwd SIFRE --kayit {kayit}") { WorkingDirectory = kok, UseShellExecute = false });
            try
            {
                // Waits at most 100 × 100 ms = 10 s for the gateway to listen, and stops early if
                // the process has exited.
                for (int i = 0; i < 100 && !gecit.HasExited && !dinliyor(); i++) Thread.Sleep(100);
                var sms = clsMutlucellApi.Instance;
                var numaralar = new List<string> { "905551112233", "905554445566" };

                // The text contains <, > and &, and is sent to two numbers.
                Assert.Equal("MESAJINIZ GÖNDERİLMİŞTİR.", sms.SmsGonder("Sipariş <SIP-1> & 2 ton yüklendi", numaralar));
                // An empty number list is expected to get the gateway's "missing or malformed XML"
                // reply.
                Assert.Equal("Post edilen xml eksik veya hatalı.", sms.SmsGonder("Numarasız", new List<string>()));
                // The next send is expected to use the changed password and get the credentials
                // error.
                Sql("UPDATE LANRERO_GENEL_PARAMETRELER SET M_SIFRE = 'YANLIS' WHERE M_KULLANICI_ADI = @p0", ka);
                Assert.Equal("Kullanıcı adı ya da parolanız hatalı.", sms.SmsGonder("Yanlış hesap", numaralar));

                // Only the accepted message is kept, its text as written (escaped in the XML).
                string satir = File.ReadAllLines(kayit, Encoding.UTF8).Single();
                Assert.Contains("\"org\": \"VALSAVIO\", \"metin\": \"Sipariş <SIP-1> & 2 ton yüklendi\", \"nums\": [\"905551112233\", \"905554445566\"]", satir);

                // With the gateway stopped, the send fails at connection and the returned text
                // starts with the error prefix.
                gecit.Kill();
                gecit.WaitForExit();
                Assert.StartsWith("TELEFON MESAJI GÖNDERMEDE HATA: ", sms.SmsGonder("Geçit kapalı", numaralar));
            }
            finally
            {
                // Stops the gateway and removes the parameter row and the log file even when an
                // assertion failed.
                if (!gecit.HasExited) { gecit.Kill(); gecit.WaitForExit(); }
                Sql("DELETE FROM LANRERO_GENEL_PARAMETRELER WHERE M_KULLANICI_ADI = @p0", ka);
                File.Delete(kayit);
            }
        }

        [Fact]
        public void AcikMiktar_SevkEdilenlerDusulur_BitenSatirVeLotGizlenir_RezervVeIptalIrsaliyeSevkSayilmaz()
        {
            int item = Malzeme(out int birim);
            int id = Siparis(item, birim, out int[] satirlar, 500, 100, 200, 10);
            string a = "A" + Kisa(), b = "B" + Kisa(), c = "C" + Kisa(), d = "D" + Kisa(), e = "E" + Kisa();
            Referans(satirlar[0], a, 300);
            Referans(satirlar[0], b, 200);
            Referans(satirlar[1], c, 100);
            Referans(satirlar[2], d, 200);
            int irs = Hareket(7, item, birim, a, 120, siparis: id, satir: satirlar[0]);
            Hareket(7, item, birim, b, 200, siparis: id, satir: satirlar[0], fis: irs);
            Hareket(7, item, birim, c, 100, siparis: id, satir: satirlar[1], fis: irs);
            Hareket(12, item, birim, d, 200, siparis: id, satir: satirlar[2]);
            Referans(satirlar[3], e, 10);
            int iptal = Hareket(7, item, birim, e, 10, siparis: id, satir: satirlar[3]);
            Sql("UPDATE LANRERO_{0}_FBASLIK SET IPTAL_EDEN = 1 WHERE ID = @p0", iptal);

            using (var frm = Ac(id))
            {
                var gv = Alan<GridView>(frm, "gridView1");
                // Column 0 holds the order line ID and column 9 its open quantity.
                var acik = Enumerable.Range(0, gv.RowCount).Select(i => gv.GetRowCellValue(i, gv.Columns[0]) + " " + gv.GetRowCellValue(i, gv.Columns[9]));
                // Lot a shows 300 − 120 = 180. Lot b is fully taken and hidden, and lot c goes
                // with its hidden line.
                var lotlar = Alan<List<clsModel>>(frm, "liste").SelectMany(s => s.DETAYLAR.Select(l => l.LotNo + " " + l.CikilacakKilo));
                Assert.Equal(new[] { satirlar[0] + " 180", satirlar[2] + " 200", satirlar[3] + " 10" }, acik);
                Assert.Equal(new[] { a + " 180", d + " 200", e + " 10" }, lotlar);
            }
        }

        [Fact]
        public void Kaydet_LotIsaretlenmedenUyarirVeYazmaz_KapatSorarakKapanir()
        {
            int item = Malzeme(out int birim);
            int id = Siparis(item, birim, out int[] satirlar, 100);
            // The line has a lot, but it is never ticked before saving.
            Referans(satirlar[0], "K" + Kisa(), 100);
            using (var frm = Ac(id))
            {
                using (var yanit = new DialogYanitlayici(Evet))
                {
                    Tikla(frm, "btnKaydet");
                    // Saving without a ticked lot shows two notices, both with KULLANICI BİLGİSİ
                    // at the end of their title, and writes nothing.
                    Assert.Equal(2, yanit.Gorulen.Count);
                    Assert.All(yanit.Gorulen, g => Assert.EndsWith("KULLANICI BİLGİSİ", g));
                }
                // Answering No to the close question keeps the form open; Evet below closes and
                // disposes it.
                using (new DialogYanitlayici(f => f.DialogResult = DialogResult.No))
                    Tikla(frm, "btnKapat");
                Assert.True(frm.Visible);
                using (new DialogYanitlayici(Evet))
                    Tikla(frm, "btnKapat");
                Assert.True(frm.IsDisposed);
            }
            Assert.Equal(0, Sql("SELECT COUNT(*) FROM LANRERO_{0}_FSATIR WHERE SIPARIS_SATIR_ID = @p0", satirlar[0]));
        }

        [Fact]
        public void UrunSecimi_DorvezoDisindaSecimSutunuGizli_VazgecSatiriDegistirmez()
        {
            int item = Malzeme(out int birim);
            int id = Siparis(item, birim, out int[] satirlar, 100);
            bool secilebilir = true;
            // Under Tallalio the selection column is expected to be hidden.
            Firmada(clsGenel.FirmaSecimi.Tallalio, () =>
            {
                using (var frm = Ac(id))
                using (new DialogYanitlayici(UrunlerGelince(f =>
                {
                    secilebilir = Alan<GridView>(f, "gridView1").Columns.First(c => c.Caption == "ÜRÜNÜ SEÇ").Visible;
                    // The product list is closed without choosing anything, so the line keeps its
                    // product both in the form and in the database.
                    Tikla(f, "btnKapat");
                })))
                {
                    ButonaBas(Alan<GridView>(frm, "gridView1"), 0, "ÜRÜN DEĞİŞTİR");
                    Assert.Equal(item, Alan<List<clsModel>>(frm, "liste").Single().UrunID);
                }
            });
            Assert.False(secilebilir);
            Assert.Equal(item, Sql("SELECT ITEM_ID FROM LANRERO_{0}_SIPARIS_S WHERE ID = @p0", satirlar[0]));
        }

        [Fact]
        public void DepoLotBalans_IrsaliyeLotlarininDepodakiKalani_RezervVeBaskaDepoHaric_BitenDusulur()
        {
            int item = Malzeme(out int birim);
            string p = "P" + Kisa(), q = "Q" + Kisa(), r = "R" + Kisa();
            // Warehouse 1 gets p 500 (two bars), q 300 and r 200. The p 100 in warehouse 2 and the
            // TUR 12 p 100 must not count.
            Hareket(3, item, birim, p, 500, adet: 2);
            Hareket(3, item, birim, q, 300);
            Hareket(3, item, birim, r, 200);
            Hareket(3, item, birim, p, 100, ambar: 2);
            Hareket(12, item, birim, p, 100);
            // Dispatch slip: p 300 of 3000 mm, q 300 and r 50. The remainders are p 200, q 0
            // (dropped) and r 150.
            int irs = Hareket(7, item, birim, p, 300, boy: 3000);
            Hareket(7, item, birim, q, 300, fis: irs);
            Hareket(7, item, birim, r, 50, fis: irs);
            // The results are sorted so that the comparison does not depend on the order VeriGetir
            // returns rows in.
            Func<string[]> kalanlar = () => clsDepoLotBalans.instance.VeriGetir(irs).Select(x => x.LotNo + " " + x.Kilo + " " + x.Boy).OrderBy(x => x).ToArray();

            string[] tallalio = null, okmeydani = null;
            Firmada(clsGenel.FirmaSecimi.Tallalio, () => tallalio = kalanlar());
            Firmada(clsGenel.FirmaSecimi.Okmeydani, () => okmeydani = kalanlar());

            // Length: one bar's length (BOY_PELDANEX), or for Okmeydani length × pieces (BOY), kept while above 0.
            Assert.Equal(new[] { p + " 200 3000", r + " 150 0" }, tallalio);
            // The Okmeydani values follow from length × pieces: p 2 × 6000 − 3000 = 9000, while r
            // falls to 0 and is dropped.
            Assert.Equal(new[] { p + " 200 9000" }, okmeydani);
        }
    }
}
