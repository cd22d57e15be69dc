/*
 * Drives the goods-receipt screen end to end against the test database. Each test seeds a
 * lot-tracked material and a purchase order with SQL, opens frmMalKabulBasla, and answers the
 * dialogs it raises with DialogYanitlayici, whose handlers are listed in the order the dialogs are
 * expected to appear. The assertions then read back the stock slip, lot, cast-number and
 * lot-reference tables, or inspect the screen's grids and the label preview. clsGenel.SecilenFirma
 * is a static setting that later tests would also see, so any test that switches it saves it first
 * and restores it in finally. Several cases pin the weight formula, which turns a diameter and a
 * length into a piece's kilos.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using VALSAVIO.Genel;
using VALSAVIO.MalKabulYonetimi;
using Xunit;
using static VALSAVIO.Tests.Yardimci;

namespace VALSAVIO.Tests.MalKabulYonetimi
{
    /// <summary>The goods-receipt screen frmMalKabulBasla opened as the list opens it, and the dialogs it opens.</summary>
    [Collection("Veritabani")]
    public class MalKabulTestleri
    {
        /// <summary>A lot-tracked round bar (YUVARLAK HADDE S235, Ø50, EN/ET 10, from TÜRKİYE) with a 1:1 unit.</summary>
        static int Malzeme(out int birim)
        {
            // The origin category's text comes back on the printed label, which lists the origin
            // after quality and surface.
            int sekil = Sql("INSERT INTO LANRERO_{0}_KATEGORI (ACIKLAMA) VALUES ('YUVARLAK'); SELECT SCOPE_IDENTITY()");
            int mensei = Sql("INSERT INTO LANRERO_{0}_KATEGORI (ACIKLAMA) VALUES ('TÜRKİYE'); SELECT SCOPE_IDENTITY()");
            // CAP_KALINLIK 50 and EN_ET 10 are the Ø50 and the 10 that the label and the weight
            // checks below expect, and SERI_LOT 1 makes the item lot-tracked.
            int item = Sql("INSERT INTO LANRERO_{0}_MALZEME (KODU, KALITE, YUZEY, CAP_KALINLIK, EN_ET, SERI_LOT, PAKET, SEKIL_ID, MENSEI_ID) VALUES (@p0, 'S235', 'HADDE', 50, 10, 1, 0, @p1, @p2); SELECT SCOPE_IDENTITY()", "MZ" + Kisa(), sekil, mensei);
            // With ANABIRIM 1 and both multipliers at 1, a quantity in this KG unit equals the
            // base quantity, so the lots' kilos map straight onto order quantities.
            birim = Sql("INSERT INTO LANRERO_{0}_MALZEME_BIRIMI (ITEM_ID, KODU, ANABIRIM, CARPAN1, CARPAN2) VALUES (@p0, 'KG', 1, 1, 1); SELECT SCOPE_IDENTITY()", item);
            return item;
        }

        /// <summary>A purchase order (TUR 0, depot 1) of the signed-in user with one line; returns the header ID.</summary>
        static int Siparis(int item, int birim, double miktar, out int satir)
        {
            // TUR 0 is the purchase-order type, and the 'SAS' prefix matches the text Ac hands to
            // the form. The depot, storeman and personnel fields are all 1.
            int baslik = Sql("INSERT INTO LANRERO_{0}_SIPARIS_B (FIS_NO, TUR, AMBAR_ID, TARIH, DEPO_PERSONELI, DEPOCU_ID) VALUES (@p0, 0, 1, @p1, 1, 1); SELECT SCOPE_IDENTITY()", "SAS" + Kisa(), DateTime.Today);
            // miktar is the ordered quantity, from which the screen subtracts what has already
            // been received to get the open amount.
            satir = Sql("INSERT INTO LANRERO_{0}_SIPARIS_S (BASLIK_ID, TUR, ITEM_ID, BIRIM_ID, MIKTAR, BIRIM_FIYAT, KDV_ORAN) VALUES (@p0, 0, @p1, @p2, @p3, 2, 20); SELECT SCOPE_IDENTITY()", baslik, item, birim, miktar);
            return baslik;
        }

        /// <summary>Opens the receipt screen as frmMalKabulListesi does, shown so that Load runs.</summary>
        static frmMalKabulBasla Ac(int baslik)
        {
            // The arguments are the header ID, today's date as dd/MM/yyyy text, the 'SAS' prefix
            // and 1.
            var frm = new frmMalKabulBasla(baslik, DateTime.Today.ToString("dd/MM/yyyy"), "SAS", 1);
            // Show, unlike ShowDialog, returns at once and still raises Load, which fills the grid
            // the tests read. The caller disposes the form through using.
            frm.Show();
            return frm;
        }

        /// <summary>Answers frmIslemeAl: puts the lots into its grid (YENİ LOT for each after the first) and presses KAYDET.</summary>
        static Action<Form> LotGir(params clsLot[] lotlar)
        {
            return Sonra(f =>
            {
                // Row i of the dialog's grid receives lotlar[i].
                var gv = Alan<GridView>(f, "gridView1");
                for (int i = 0; i < lotlar.Length; i++)
                {
                    // Only the first row exists when the dialog opens, so btnEkle is pressed
                    // before each later lot to give SetRowCellValue a row to address.
                    if (i > 0) Tikla(f, "btnEkle");
                    // Index k is the grid column index. Slots 0 and 6 are always null, so those
                    // columns are never written.
                    object[] degerler = { null, lotlar[i].LotNo, lotlar[i].ReelBoy, lotlar[i].ReelKilo, lotlar[i].KantarKg, lotlar[i].Yaz, null, lotlar[i].Tolerans, lotlar[i].DokumNo };
                    // k starts at 1, and a null value is skipped, so a lot with no DokumNo leaves
                    // its column as the dialog made it.
                    for (int k = 1; k < degerler.Length; k++)
                        if (degerler[k] != null) gv.SetRowCellValue(i, gv.Columns[k], degerler[k]);
                }
                // KAYDET is pressed once, after every lot row has been filled.
                Tikla(f, "btnKaydet");
            });
        }

        /// <summary>Types text into a cell of the first row of the form's grid and commits it, as a user does.</summary>
        static void HucreyeYaz(Form f, int sutun, string metin)
        {
            var gv = Alan<GridView>(f, "gridView1");
            // The grid control hosts a DataGridView. The column edited is the one whose Tag is the
            // GridView column, and First throws if no column carries that Tag.
            var dgv = Alan<GridControl>(f, "gridControl1").Controls.OfType<DataGridView>().First();
            // Row 0 is always the row edited.
            dgv.CurrentCell = dgv[dgv.Columns.Cast<DataGridViewColumn>().First(c => c.Tag == gv.Columns[sutun]).Index, 0];
            // BeginEdit(true) opens the cell's editor with its text selected, and EndEdit commits
            // the typed text, so the value goes through the same editing path as a user's typing.
            dgv.BeginEdit(true);
            dgv.EditingControl.Text = metin;
            dgv.EndEdit();
        }

        /// <summary>
        /// Returns a bitmap's pixels as raw bytes, Stride × Height long, so that two images can be
        /// compared byte for byte with Assert.Equal.
        /// </summary>
        static byte[] Pikseller(Bitmap resim)
        {
            // Asking for Format32bppArgb converts whatever format the bitmap stores, so a preview
            // image and a freshly rendered page are laid out alike.
            var alan = resim.LockBits(new Rectangle(Point.Empty, resim.Size), ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
            var baytlar = new byte[alan.Stride * alan.Height];
            Marshal.Copy(alan.Scan0, baytlar, 0, baytlar.Length);
            // The bitmap stays locked until UnlockBits, so it is called right after the copy.
            resim.UnlockBits(alan);
            return baytlar;
        }

        /// <summary>
        /// Two lots are entered through İŞLEME AL and saved. The slip line's quantity becomes their
        /// scale kilos, 185 + 140 = 325, and that is how the query below finds the SAI slip.
        /// </summary>
        [Fact]
        public void Kaydet_IslemeAlIleGirilenLotlar_SaiFisiLotlarVeDokumNolariYazilir()
        {
            int item = Malzeme(out int birim);
            int baslik = Siparis(item, birim, 500, out int satir);
            string a = "A-" + Kisa(), b = "B-" + Kisa();
            // LotGir answers the lot dialog opened by İŞLEME AL, and Evet answers the next dialog,
            // which follows the screen's KAYDET.
            using (var frm = Ac(baslik))
            using (new DialogYanitlayici(
                LotGir(new clsLot { LotNo = a, ReelBoy = 6000, ReelKilo = 92, KantarKg = 185, DokumNo = "D-1" },
                       new clsLot { LotNo = b, ReelBoy = 3000, ReelKilo = 46, KantarKg = 140, DokumNo = "D-2" }),
                Evet))
            {
                ButonaBas(Alan<GridView>(frm, "gridView1"), 0, "İŞLEME AL");
                Tikla(frm, "btnKaydet");
            }

            // The slip is found through its line: SIPARIS_SATIR_ID ties it to the order line, TURU
            // 3 marks a receipt, and MIKTAR 325 is the sum of the two lots.
            int fis = Sql("SELECT BASLIK_ID FROM LANRERO_{0}_FSATIR WHERE SIPARIS_SATIR_ID = @p0 AND ITEM_ID = @p1 AND TURU = 3 AND MIKTAR = 325", satir, item);
            // The header must also be of TUR 3 and numbered with the SAI prefix.
            Assert.Equal(1, Sql("SELECT COUNT(*) FROM LANRERO_{0}_FBASLIK WHERE ID = @p0 AND TUR = 3 AND FIS_NO LIKE 'SAI%'", fis));
            // Pieces = scale kg / one piece's weight: 185 / 92.4 (Ø50 × 6000) and 140 / 46.2 (Ø50 × 3000).
            Assert.Equal(2, Sql("SELECT COUNT(*) FROM LANRERO_{0}_SERILOT AS SL INNER JOIN LANRERO_{0}_FSATIR AS FS ON SL.SATIR_ID = FS.ID WHERE FS.BASLIK_ID = @p0 AND SL.G_C = 0 AND " +
                "((SL.LOT_NO = @p1 AND SL.MIKTAR = 185 AND SL.BOY = 6000 AND SL.ADET = 2) OR (SL.LOT_NO = @p2 AND SL.MIKTAR = 140 AND SL.BOY = 3000 AND SL.ADET = 3))", fis, a, b));
            // Each lot's cast number from the dialog is stored against the item and the lot
            // number.
            Assert.Equal(2, Sql("SELECT COUNT(*) FROM LANRERO_{0}_LOT_DOKUMNO WHERE ITEM_ID = @p0 AND ((LOT_NO = @p1 AND DOKUM_NO = 'D-1') OR (LOT_NO = @p2 AND DOKUM_NO = 'D-2'))", item, a, b));
        }

        /// <summary>
        /// A lot is typed into the dialog without a kilo. After saving, the order line's detail row
        /// shows the lot, its length and an estimated kilo worked out from Ø50 and the length.
        /// </summary>
        [Fact]
        public void IslemeAl_YazilanLotEkranaDoner_TahminiKiloBoydanHesaplanir()
        {
            int item = Malzeme(out int birim);
            int baslik = Siparis(item, birim, 500, out _);
            using (var frm = Ac(baslik))
            using (new DialogYanitlayici(Sonra(f =>
            {
                // The cells are typed, not set, so the dialog's edit handling runs. Column 3, the
                // estimated kilo, is left for the screen to fill.
                HucreyeYaz(f, 1, "L-1");
                HucreyeYaz(f, 2, "6000");
                HucreyeYaz(f, 4, "185");
                Tikla(f, "btnKaydet");
            })))
            {
                var gv = Alan<GridView>(frm, "gridView1");
                ButonaBas(gv, 0, "İŞLEME AL");
                // DETAYLAR is pressed before GetDetailView(0, 0) reads the first detail view of
                // row 0.
                ButonaBas(gv, 0, "DETAYLAR");
                var detay = (GridView)gv.GetDetailView(0, 0);
                Assert.Equal(1, detay.RowCount);
                Assert.Equal("L-1", detay.GetRowCellValue(0, detay.Columns[1]));
                Assert.Equal(6000.0, detay.GetRowCellValue(0, detay.Columns[2]));
                Assert.Equal(92.4, (double)detay.GetRowCellValue(0, detay.Columns[3]), 6); // 50² × 0.00616 × 6000 / 1000
                // Column 4 keeps the 185 typed as the scale kilo.
                Assert.Equal(185.0, detay.GetRowCellValue(0, detay.Columns[4]));
            }
        }

        /// <summary>
        /// Values entered in the lot dialog and then left with KAPAT are dropped, and the order
        /// line's detail stays empty.
        /// </summary>
        [Fact]
        public void IslemeAl_KapatIleCikilirsa_SatirDegismez()
        {
            int item = Malzeme(out int birim);
            int baslik = Siparis(item, birim, 500, out _);
            using (var frm = Ac(baslik))
            using (new DialogYanitlayici(Sonra(f =>
            {
                var gv = Alan<GridView>(f, "gridView1");
                // Setting the cells directly is enough here because nothing is meant to be saved.
                gv.SetRowCellValue(0, gv.Columns[1], "L-1");
                gv.SetRowCellValue(0, gv.Columns[4], 185.0);
                Tikla(f, "btnKapat");
            })))
            {
                var gv = Alan<GridView>(frm, "gridView1");
                ButonaBas(gv, 0, "İŞLEME AL");
                ButonaBas(gv, 0, "DETAYLAR");
                Assert.Equal(0, ((GridView)gv.GetDetailView(0, 0)).RowCount);
            }
        }

        /// <summary>
        /// A lot flagged Yaz is printed as a label when the lot dialog is saved. The second handler
        /// grabs the preview page and closes the preview.
        /// </summary>
        [Fact]
        public void Etiket_YazdirilacakLot_OnizlemedeLotBilgileriyleBasilir()
        {
            int item = Malzeme(out int birim);
            int baslik = Siparis(item, birim, 500, out _);
            string lot = "E-" + Kisa();
            // sayfa is filled by the preview handler and is compared after both forms have been
            // disposed.
            Bitmap sayfa = null;
            // The preview's first control holds exactly one PictureBox. Its image is cloned so the
            // copy stays usable after the handler closes the preview.
            using (var frm = Ac(baslik))
            using (var yanit = new DialogYanitlayici(
                LotGir(new clsLot { LotNo = lot, ReelBoy = 6000, ReelKilo = 92, KantarKg = 185, Yaz = true }),
                f => { sayfa = (Bitmap)f.Controls[0].Controls.OfType<PictureBox>().Single().Image.Clone(); f.Close(); }))
            {
                ButonaBas(Alan<GridView>(frm, "gridView1"), 0, "İŞLEME AL");
                // A preview form must be among the windows seen. A prefix match is used because
                // each recorded entry also carries the window's caption.
                Assert.Contains(yanit.Gorulen, g => g.StartsWith("ReportPreviewForm"));
                // liste is the screen's private list of models, and the single detail of the first
                // order line must be marked as printed.
                Assert.True(Alan<List<clsModel>>(frm, "liste")[0].DETAYLAR.Single().YazDirildiMi);
            }

            // The preview page is the label drawn with the lot's values in the order of its captions
            // KALİTE, YÜZEY, MENŞE, ÇAP / K, EN / ET, BOY, LOT NO, and the lot number in the QR code.
            var beklenen = new rptEtiketBasimi();
            // The design-time text is kept so it can be put back for the negative check below.
            string bos = beklenen.lblBilgi.Text;
            // Each caption gets ': ' plus the lot's value, one per line, joined with CR LF.
            beklenen.lblBilgi.Text = ": S235\r\n: HADDE\r\n: TÜRKİYE\r\n: 50\r\n: 10\r\n: 6000\r\n: " + lot;
            beklenen.barKod.Text = lot;
            // Rendering at the preview's horizontal resolution samples both pages alike, so their
            // byte arrays can be equal.
            Assert.Equal(Pikseller(beklenen.RenderPages(sayfa.HorizontalResolution)[0]), Pikseller(sayfa));
            beklenen.lblBilgi.Text = bos;
            // With the values removed, the page must differ, so the equality above cannot pass for
            // just any page.
            Assert.NotEqual(Pikseller(beklenen.RenderPages(sayfa.HorizontalResolution)[0]), Pikseller(sayfa));
        }

        /// <summary>
        /// A sale line in transit is waiting on the purchase line. After the goods are received,
        /// the screen asks for references, a lot is picked, and the sale line is replaced by one
        /// carrying the picked kilos.
        /// </summary>
        [Fact]
        public void YoldakiSatis_KabuldenSonraSecilenLotSatisSatirinaVeLotReferansinaYazilir()
        {
            int item = Malzeme(out int birim);
            int baslik = Siparis(item, birim, 500, out int alisSatiri);
            int satis = Sql("INSERT INTO LANRERO_{0}_SIPARIS_B (FIS_NO, TUR, AMBAR_ID, TARIH) VALUES (@p0, 1, 1, @p1); SELECT SCOPE_IDENTITY()", "SSF" + Kisa(), DateTime.Today);
            // The sale line holds 150, points at alisSatiri through YOLDAKININ_REFERANSI, and has
            // its reference not yet assigned.
            int satisSatiri = Sql("INSERT INTO LANRERO_{0}_SIPARIS_S (BASLIK_ID, TUR, ITEM_ID, BIRIM_ID, MIKTAR, YOLDAKININ_REFERANSI, YOLDAKININ_REFERANSI_ATANDIMI) VALUES (@p0, 1, @p1, @p2, 150, @p3, 0); SELECT SCOPE_IDENTITY()", satis, item, birim, alisSatiri);
            string lot = "Y-" + Kisa(), lot2 = "Z-" + Kisa();
            // The handlers, in order, are: lot entry, Evet after the save, a close for the third
            // window, the reference assignment, the reference-lot picker, and a final close.
            using (var frm = Ac(baslik))
            using (var yanit = new DialogYanitlayici(
                LotGir(new clsLot { LotNo = lot, ReelBoy = 6000, ReelKilo = 92, KantarKg = 185, DokumNo = "D-1" }, new clsLot { LotNo = lot2, ReelBoy = 2000, ReelKilo = 50, KantarKg = 50, DokumNo = "D-2" }),
                Evet,
                f => f.Close(),
                Sonra(f =>
                {
                    ButonaBas(Alan<GridView>(f, "gridView1"), 0, "LOTLARI BELİRLE");
                    Tikla(f, "btnKaydet");
                }),
                Sonra(f =>
                {
                    // Lot Y- is picked at 3000 mm, 90 kg and one piece. These values become the
                    // new sale line's quantity and its lot reference.
                    var secilen = ((frmReferansLotlari)f).liste.Single(x => x.LotNo == lot);
                    secilen.Sec = true;
                    secilen.CikilacakBoy = 3000;
                    secilen.CikilacakKilo = 90;
                    secilen.Adet = 1;
                    // A second lot asked for more than it holds (within the dialog's 1 kg slack) is refused, as the first would be.
                    var fazla = ((frmReferansLotlari)f).liste.Single(x => x.LotNo == lot2);
                    fazla.Sec = true;
                    fazla.CikilacakBoy = 2000;
                    fazla.CikilacakKilo = 50.5;
                    fazla.Adet = 1;
                    // Both lots are selected when saving. The checks below show that only the
                    // first one produced a line and a reference.
                    Tikla(f, "btnKaydet");
                }),
                f => f.Close()))
            {
                ButonaBas(Alan<GridView>(frm, "gridView1"), 0, "İŞLEME AL");
                Tikla(frm, "btnKaydet");
                // Gorulen follows the order in which windows appeared, so the fourth and fifth
                // windows must be these two.
                Assert.StartsWith("frmYoldakiSatislarinReferansiniAtama", yanit.Gorulen[3]);
                Assert.StartsWith("frmReferansLotlari", yanit.Gorulen[4]);
            }

            // The original 150 line is removed.
            Assert.Equal(0, Sql("SELECT COUNT(*) FROM LANRERO_{0}_SIPARIS_S WHERE ID = @p0", satisSatiri));
            // The replacement carries MIKTAR 90, the picked kilos. It points back to the removed
            // line through ANA_SIPARIS_SATIR_ID and has its reference marked assigned.
            int yeni = Sql("SELECT ID FROM LANRERO_{0}_SIPARIS_S WHERE BASLIK_ID = @p0 AND ITEM_ID = @p1 AND MIKTAR = 90 AND ANA_SIPARIS_SATIR_ID = @p2 AND YOLDAKININ_REFERANSI = @p3 AND YOLDAKININ_REFERANSI_ATANDIMI = 1", satis, item, satisSatiri, alisSatiri);
            Assert.True(yeni > 0);
            // Exactly one child line means the over-asked lot Z- added none.
            Assert.Equal(1, Sql("SELECT COUNT(*) FROM LANRERO_{0}_SIPARIS_S WHERE ANA_SIPARIS_SATIR_ID = @p0", satisSatiri));
            // The reference keeps the lot's received 185 kg and 6000 mm next to the 90 kg and 3000
            // mm taken, for one piece.
            Assert.Equal(1, Sql("SELECT COUNT(*) FROM LANRERO_{0}_LOT_REFERANSLARI WHERE SATIR_ID = @p0 AND LOT_NO = @p1 AND LOT_KILO = 185 AND LOT_BOY = 6000 AND CIKILACAK_KILO = 90 AND CIKILACAK_BOY = 3000 AND ADET = 1", yeni, lot));
        }

        /// <summary>
        /// With the firm switched, kilos typed for a lot become a piece count: 154 kg at 15.4 kg
        /// per 1000 mm piece gives 10.
        /// </summary>
        [Fact]
        public void ReferansLotlari_GarmerenGirilenKilo_BirParcaninAgirliginaBolunupAdetOlur()
        {
            int item = Malzeme(out int birim);
            int fis = Sql("INSERT INTO LANRERO_{0}_FBASLIK (FIS_NO, TUR, AMBAR_ID1, TARIH) VALUES (@p0, 3, 1, @p1); SELECT SCOPE_IDENTITY()", "SAI" + Kisa(), DateTime.Today);
            int satir = Sql("INSERT INTO LANRERO_{0}_FSATIR (BASLIK_ID, TURU, ITEM_ID, BIRIM_ID, MIKTAR, SERI_LOT) VALUES (@p0, 3, @p1, @p2, 500, 1); SELECT SCOPE_IDENTITY()", fis, item, birim);
            // The lot in stock holds 500 kg, 6000 mm and 5 pieces, as an entry record (G_C 0) on a
            // TUR 3 slip line. It gives the picker a row 0 to type into.
            Sql("INSERT INTO LANRERO_{0}_SERILOT (TURU, SATIR_ID, ITEM_ID, BIRIM_ID, AMBAR_ID, LOT_NO, MIKTAR, BOY, ADET, G_C) VALUES (3, @p0, @p1, @p2, 1, @p3, 500, 6000, 5, 0)", satir, item, birim, "G-" + Kisa());
            var firma = clsGenel.SecilenFirma;
            // The formula reads this static at call time, so it is switched before the form opens
            // and restored in finally.
            clsGenel.SecilenFirma = clsGenel.FirmaSecimi.GARMEREN;
            try
            {
                using (var frm = new frmReferansLotlari(item, "YUVARLAK", "HADDE", 50, 10, 1000, "154", new List<clsAnaLot_>(), 1, birim, new List<clsAnaLot_>()))
                {
                    frm.Show();
                    HucreyeYaz(frm, 4, "1000"); // one piece of 1000 mm weighs 15.4 kg
                    HucreyeYaz(frm, 5, "154");
                    var gv = Alan<GridView>(frm, "gridView1");
                    // Column 6 holds the piece count, and Convert accepts whatever numeric type
                    // the cell holds.
                    Assert.Equal(10, Convert.ToInt32(gv.GetRowCellValue(0, gv.Columns[6])));
                }
            }
            finally { clsGenel.SecilenFirma = firma; }
        }

        /// <summary>
        /// The order's folder, SIPARISLER\&lt;order ID&gt; under the working directory, is listed
        /// with an icon picked by file extension.
        /// </summary>
        [Fact]
        public void SiparisKlasoru_DosyalarUzantiSimgesiyleListelenir()
        {
            var firma = clsGenel.SecilenFirma;
            int item = Malzeme(out int birim);
            int baslik = Siparis(item, birim, 100, out _);
            string ust = Path.Combine(Environment.CurrentDirectory, "SIPARISLER"), klasor = Path.Combine(ust, baslik.ToString());
            // This is noted so that cleanup removes only what the test made: the order folder
            // alone if SIPARISLER already existed, otherwise the whole tree.
            bool ustVardi = Directory.Exists(ust);
            Directory.CreateDirectory(klasor);
            // Empty files are enough, since only names and icons are checked.
            File.WriteAllText(Path.Combine(klasor, "teklif.pdf"), "");
            File.WriteAllText(Path.Combine(klasor, "olcu.txt"), "");
            var listelenen = new List<string>();
            try
            {
                clsGenel.SecilenFirma = clsGenel.FirmaSecimi.Tallalio;
                using (var frm = Ac(baslik))
                using (new DialogYanitlayici(f => { foreach (ListViewItem i in Alan<ListView>(f, "listView1").Items) listelenen.Add(i.Text + " " + i.ImageIndex); f.Close(); }))
                {
                    // For this firm the folder button is shown.
                    Assert.True(Alan<SimpleButton>(frm, "btnDosyaGor").Visible);
                    Tikla(frm, "btnDosyaGor");
                }
                // olcu.txt is listed before teklif.pdf, with .txt getting image 4 and .pdf image
                // 1.
                Assert.Equal(new[] { "olcu.txt 4", "teklif.pdf 1" }, listelenen);
            }
            finally
            {
                clsGenel.SecilenFirma = firma;
                Directory.Delete(ustVardi ? klasor : ust, true);
            }
        }

        /// <summary>
        /// The open quantity is the ordered amount minus what has been received: the partly
        /// received line gives 100 − 30 − 20 = 50, and the untouched line keeps 80.
        /// </summary>
        [Fact]
        public void AcikMiktar_SiparisMiktarindanSatiraKabulEdilenlerDusulur()
        {
            int item = Malzeme(out int birim);
            int baslik = Siparis(item, birim, 100, out int kismi);
            int bekleyen = Sql("INSERT INTO LANRERO_{0}_SIPARIS_S (BASLIK_ID, TUR, ITEM_ID, BIRIM_ID, MIKTAR) VALUES (@p0, 0, @p1, @p2, 80); SELECT SCOPE_IDENTITY()", baslik, item, birim);
            // The two receipt lines have BASLIK_ID 0 and are tied to the order line only through
            // SIPARIS_SATIR_ID.
            Sql("INSERT INTO LANRERO_{0}_FSATIR (BASLIK_ID, SIPARIS_SATIR_ID, MIKTAR) VALUES (0, @p0, 30), (0, @p0, 20)", kismi);
            using (var frm = Ac(baslik))
            {
                var gv = Alan<GridView>(frm, "gridView1");
                // Rows are keyed by column 0, the order line ID, so the grid's order doesn't
                // matter, and column 9 is the open amount. ToDictionary throws if a line shows up
                // twice.
                var acik = Enumerable.Range(0, gv.RowCount).ToDictionary(i => (int)gv.GetRowCellValue(i, gv.Columns[0]), i => (double)gv.GetRowCellValue(i, gv.Columns[9]));
                Assert.Equal(50.0, acik[kismi]);
                Assert.Equal(80.0, acik[bekleyen]);
            }
        }

        /// <summary>
        /// One firm weighs a square from both sides, while others weigh it from the shape alone and
        /// square the first side. The firm is switched between the two calls and restored in
        /// finally.
        /// </summary>
        [Fact]
        public void Formul_BabademirSekilVeYuzeyeGore_DigerFirmalarYalnizSekleGoreHesaplar()
        {
            var firma = clsGenel.SecilenFirma;
            try
            {
                clsGenel.SecilenFirma = clsGenel.FirmaSecimi.BABADEMİR;
                double babademir = clsFormulHesaplama.Instance.formulGetir("KARE", "SOĞUK", 20, 30, 1000);
                clsGenel.SecilenFirma = clsGenel.FirmaSecimi.Tallalio;
                double diger = clsFormulHesaplama.Instance.formulGetir("KARE", "SOĞUK", 20, 30, 1000);
                Assert.Equal(4.71, babademir, 6); // 20 × 30 × 0.00785 × 1000 / 1000
                Assert.Equal(3.2, diger, 6);      // a square: 20 × 20 × 0.008 × 1000 / 1000
                // A wire is weighed from its length as a round bar: 50² × 0.00616 × 1000 / 1000, in each copy of the formula.
                Assert.Equal(15.4, clsFormulHesaplama.Instance.formulGetir("TEL", "SOĞUK", 50, 0, 1000), 6);
                Assert.Equal(15.4, AmbarTransferKabul.clsFormulHesaplama.Instance.formulGetir("TEL", "SOĞUK", 50, 0, 1000), 6);
                Assert.Equal(15.4, VALSAVIO.IadeYonetim.clsFormulHesaplama.Instance.formulGetir("TEL", "SOĞUK", 50, 0, 1000), 6);
            }
            finally { clsGenel.SecilenFirma = firma; }
        }
    }
}
