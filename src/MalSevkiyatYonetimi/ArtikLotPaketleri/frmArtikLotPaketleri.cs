/*
 * Shows leftover lot packages in a grid, lets the user mark some, and on confirmation takes the
 * marked packages out of stock, puts them back in, and prints a label for each. The caller fills
 * ArtikLotlar before the form loads. Load binds that list to the grid and sets its columns up by
 * position. The transfer button filters the same objects by Isaret and posts a removal slip, then
 * an entry slip, then the labels, in that order. The entry step overwrites UrunID and BirimID on
 * those objects, so the removal slip has to be posted first.
 */
using DevExpress.XtraWaitForm;
using MyLibrary;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using VALSAVIO.Genel;

namespace VALSAVIO.MalSevkiyatYonetimi.ArtikLotPaketleri
{
    public class frmArtikLotPaketleri : DevExpress.XtraEditors.XtraForm
    {
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraBars.Ribbon.RibbonControl ribbonControl1;
        private DevExpress.XtraBars.Ribbon.RibbonPage ribbonPage1;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup1;
        private DevExpress.XtraBars.BarButtonItem btnSecilenleriRafaAktar;
        private DevExpress.XtraBars.BarButtonItem btnKapat;
        private DevExpress.XtraEditors.GroupControl groupControl1;
        private DevExpress.XtraGrid.GridControl gridControl1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;

        public frmArtikLotPaketleri()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Must be set and non-null before the form is shown. The grid edits these same objects,
        /// which is how the transfer handler later sees the marks in Isaret.
        /// </summary>
        public List<clsArtikLotModal> ArtikLotlar { get; set; }

        private void frmArtikLotPaketleri_Load(object sender, EventArgs e)
        {
            gridControl1.DataSource = ArtikLotlar;
            // Columns are addressed by index, so this depends on the property order of
            // clsArtikLotModal. Columns 3 to 12 become read-only, which leaves only columns 0 to 2
            // editable, and 0 and 1 are hidden next.
            for (int i = 3; i < 13; i++)
            {
                gridView1.Columns[i].OptionsColumn.AllowEdit = false;
                gridView1.Columns[i].OptionsColumn.ReadOnly = true;
            }
            gridView1.Columns[0].Visible = gridView1.Columns[1].Visible = false;
            gridView1.Columns[2].Caption = "#";
            gridView1.Columns[3].Caption = "ŞEKİL";
            gridView1.Columns[4].Caption = "YÜZEY";
            gridView1.Columns[5].Caption = "KALİTE";
            gridView1.Columns[6].Caption = "ÇAP/KALINLIK";
            gridView1.Columns[7].Caption = "EN/ET";
            gridView1.Columns[8].Caption = "LOT NO";
            gridView1.Columns[9].Caption = "MİKTAR";
            gridView1.Columns[10].Caption = "BOY";
            gridView1.Columns[11].Caption = "ADET";
            // Quantity, length and piece count show as whole numbers with the culture's group
            // separator, so 1234.6 displays as 1,235.
            gridView1.Columns[9].DisplayFormat.FormatType =
                gridView1.Columns[10].DisplayFormat.FormatType = gridView1.Columns[11].DisplayFormat.FormatType =
                DevExpress.Utils.FormatType.Numeric;
            gridView1.Columns[9].DisplayFormat.FormatString =
                gridView1.Columns[10].DisplayFormat.FormatString = gridView1.Columns[11].DisplayFormat.FormatString = "{0:N0}";
            gridView1.Columns[12].Visible = false;
            // Runs after the captions and hiding so the widths fit the final headers.
            gridView1.BestFitColumns();
        }

        private void btnKapat_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Closes without touching stock.
            Close();
        }

        /// <summary>
        /// Only edits in column 2 (captioned "#") are handled. The new value is written straight to
        /// the row instead of waiting for the editor to close, then focus moves on, so each edit
        /// marks one row and advances.
        /// </summary>
        private void gridView1_CellValueChanging(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
        {
            if (e.Column == gridView1.Columns[2])
            {
                gridView1.SetFocusedRowCellValue(e.Column, e.Value);
                // Wraps to the top after the last row: with 4 rows and focus on handle 3, 3 + 1 ==
                // 4, so focus goes to the first row.
                if (gridView1.FocusedRowHandle + 1 == gridView1.RowCount)
                    gridView1.MoveFirst();
                else
                    gridView1.MoveNext();
            }
        }

        private void btnSecilenleriRafaAktar_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Answering No keeps the form open. Answering Yes closes it even when no row is
            // marked.
            if (MessageBox.Show("Seçilen kayıtlar rafa aktarılacaktır.\nOnaylıyor musunuz?", "KULLANICI BİLGİSİ", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
            {
                // With no marked rows, no slip is posted and no label is printed.
                if (ArtikLotlar.Count(x => x.Isaret) > 0)
                {
                    // Each call gets its own list, but both lists hold the same item objects.
                    // StoktanLotEkle replaces their product and unit ids, so swapping these two
                    // calls would post the removal under the looked-up product.
                    StoktanLotDusur(ArtikLotlar.Where(x => x.Isaret).ToList());
                    StoktanLotEkle(ArtikLotlar.Where(x => x.Isaret).ToList());
                    // Labels come only after both slips are posted.
                    foreach (clsArtikLotModal item in ArtikLotlar.Where(x => x.Isaret))
                        EtiketYazdir(item);
                }
                Close();
            }
        }

        /// <summary>
        /// Prints the lot label of a package put back on the shelf; the package carries no origin.
        /// </summary>
        private void EtiketYazdir(clsArtikLotModal item)
        {
            rptPeldanexEtiketBasimi rapor = new rptPeldanexEtiketBasimi();
            // The label template's placeholders are filled in this order: shape, quality, surface,
            // an empty fourth slot, diameter/thickness, width, length, lot number.
            rapor.lblBilgi.Text = string.Format(rapor.lblBilgi.Text, item.Sekil, item.Kalite, item.Yuzey, "", item.CapKalinlik, item.EnEt, item.Boy, item.LotNo);
            rapor.barKod.Text = item.LotNo;
            // The preview is modal, so with several packages the previews open one after another.
            rapor.ShowPreviewDialog();
        }

        /// <summary>
        /// Builds one slip line per package, each carrying a single lot entry with the package's
        /// lot number, quantity, length and piece count. SATIR_NO runs 1, 2, 3 in list order, and
        /// all lines go onto one slip of type 5 from the user's depot.
        /// </summary>
        private void StoktanLotDusur(List<clsArtikLotModal> artikLotlar)
        {
            List<clsSiparisSatir> satirlar = new List<clsSiparisSatir>();
            int i = 1;
            foreach (clsArtikLotModal item in artikLotlar)
            {
                List<clsSeriLot> lotlar = new List<clsSeriLot>();
                lotlar.Add(new clsSeriLot
                {
                    Miktar = item.Miktar,
                    LotNo = item.LotNo,
                    Aciklama = "",
                    ReelBoy = item.Boy,
                    En_Et = 0,
                    CapKalinlik = 0,
                    TahMiktar = item.Miktar,
                    ReelMiktar = item.Miktar,
                    TahBoy = item.Boy,
                    GIRIS_ID = 0,
                    Adet = item.Adet._ToIntegerR(),
                });
                satirlar.Add(new clsSiparisSatir
                {
                    SIPARIS_SATIR_ID = 0,
                    SIPARIS_BASLIK_ID = 0,
                    ItemID = item.UrunID,
                    BirimID = item.BirimID,
                    Miktar = item.Miktar,
                    Fiyat = 0,
                    Carpan1 = 1,
                    Carpan2 = 1,
                    IndirimCesidi = false,
                    Indirim = 0,
                    KdvOran = 0,
                    SeriLot = true,
                    SeriLotlar = lotlar,
                    KonsinyeMiktar = 0,
                    MusteriStokKodu = "",
                    IrsaliyeB_ID = 0,
                    IrsaliyeS_ID = 0,
                    Kategori = "",
                    Kodu = "",
                    SATIR_NO = i++,
                    TeslimTarihi = DateTime.Now,
                    Turu = 5,
                    UreticiKodu = "",
                    visi = true,
                    YuklenenMiktar = 0,
                    ID = 0,
                    KonsinyeB_ID = 0,
                    KonsinyeS_ID = 0,
                    RezervB_ID = 0,
                    RezervS_ID = 0,
                    Aciklamasi = "",
                    Birim = ""
                });
            }
            // One header holds every line. It is numbered by YeniFireFisNo and has no
            // counter-depot, customer or currency other than the rate of 1.
            clsStokFisiIslemleri.Instance.FisEkle(new clsFisB
            {
                AMBAR_ID1 = clsGenel.User.ambarBilgileri.DEPO_ID,
                ACIKLAMASI = "",
                BELGE_NO = "",
                CARI_ID = 0,
                AMBAR_ID2 = 0,
                EKLEYEN_ID = clsGenel.User.ID,
                EKLEYEN_SAATI = MyTools.Instance.SaatiSayiya(DateTime.Now.Hour, DateTime.Now.Minute, DateTime.Now.Second),
                EKLEYEN_TARIHI = DateTime.Now,
                FaturaID = 0,
                FIRMA_ID1 = 0,
                FIRMA_ID2 = 0,
                FIS_NO = clsStokFisiIslemleri.Instance.YeniFireFisNo(),
                ID = 0,
                KurID = 0,
                KurDegeri = 1,
                PROJE_ID = 0,
                RezervTarihi = DateTime.Now,
                SAAT = MyTools.Instance.SaatiSayiya(DateTime.Now.Hour, DateTime.Now.Minute, DateTime.Now.Second),
                SEVKIYAT_ID = 0,
                MUSTERI_SIPARIS_NO = "",
                UretimID = 0,
                TUR = 5,
                TESLIM_TARIHI = DateTime.Now,
                TARIH = DateTime.Now,
                Satirlar = satirlar
            });
        }

        /// <summary>
        /// Builds the entry slip for the same packages. It resolves each package's product and unit
        /// from the company's material table before adding the line.
        /// </summary>
        private void StoktanLotEkle(List<clsArtikLotModal> artikLotlar)
        {
            List<clsSiparisSatir> satirlar = new List<clsSiparisSatir>();
            int i = 1;
            foreach (clsArtikLotModal item in artikLotlar)
            {
                // The table name is built from the company code, while quality,
                // diameter/thickness, width and shape go in as parameters, with a null quality
                // sent as an empty string. The supplier and origin ids are fixed in the query
                // text.
                DataTable dtMalz = MyConnect.Instance.ExecuteReader(clsGenel.MyConnect, string.Format(@"select ID, ANABIRIM_ID, SERI_LOT from LANRERO_{0}_MALZEME WHERE KALITE = @KALITE AND TEDARIKCI_ID = 18 AND MENSEI_ID = 19 AND CAP_KALINLIK = @CAP_KALINLIK AND EN_ET = @EN_ET AND SEKIL_ID = @SEKIL_ID", clsGenel.User.firmaBilgileri.FirmaKodu), CommandType.Text, 60, out MyConnect.Instance.exp,
                    new MyConnect.KomutArgumanlari { Parametre = item.Kalite ?? "", ParametreAdi = "@KALITE" },
                    new MyConnect.KomutArgumanlari { Parametre = item.CapKalinlik, ParametreAdi = "@CAP_KALINLIK"},
                    new MyConnect.KomutArgumanlari { Parametre = item.EnEt, ParametreAdi = "@EN_ET" },
                    new MyConnect.KomutArgumanlari { Parametre = item.SekilId, ParametreAdi = "@SEKIL_ID" });
                // Only the first matching material row is used. With no match the package comes
                // back under the product and unit the removal slip took it from.
                if (dtMalz.Rows.Count > 0)
                {
                    // This writes onto the shared item, so these ids stay changed in ArtikLotlar
                    // after the call.
                    item.UrunID = dtMalz.Rows[0][0]._ToIntegerR();
                    item.BirimID = dtMalz.Rows[0][1]._ToIntegerR();
                }
                List<clsSeriLot> lotlar = new List<clsSeriLot>();
                lotlar.Add(new clsSeriLot
                {
                    Miktar = item.Miktar,
                    LotNo = "1122334455",
                    Aciklama = "",
                    ReelBoy = item.Boy,
                    En_Et = 0,
                    CapKalinlik = 0,
                    TahMiktar = item.Miktar,
                    ReelMiktar = item.Miktar,
                    TahBoy = item.Boy,
                    GIRIS_ID = 0,
                    Adet = item.Adet._ToIntegerR(),
                });
                // Quantity and length repeat the removal line, so stock leaves and comes back in
                // equal amounts.
                satirlar.Add(new clsSiparisSatir
                {
                    SIPARIS_SATIR_ID = 0,
                    SIPARIS_BASLIK_ID = 0,
                    ItemID = item.UrunID,
                    BirimID = item.BirimID,
                    Miktar = item.Miktar,
                    Fiyat = 0,
                    Carpan1 = 1,
                    Carpan2 = 1,
                    IndirimCesidi = false,
                    Indirim = 0,
                    KdvOran = 0,
                    SeriLot = dtMalz.Rows.Count == 0 || dtMalz.Rows[0][2]._ToBooleanR(),
                    SeriLotlar = lotlar,
                    KonsinyeMiktar = 0,
                    MusteriStokKodu = "",
                    IrsaliyeB_ID = 0,
                    IrsaliyeS_ID = 0,
                    Kategori = "",
                    Kodu = "",
                    SATIR_NO = i++,
                    TeslimTarihi = DateTime.Now,
                    Turu = (int)FisTipi.Giris,
                    UreticiKodu = "",
                    visi = true,
                    YuklenenMiktar = 0,
                    ID = 0,
                    KonsinyeB_ID = 0,
                    KonsinyeS_ID = 0,
                    RezervB_ID = 0,
                    RezervS_ID = 0,
                    Aciklamasi = "",
                    Birim = ""
                });
            }
            // Same depot and user as the removal slip. It is numbered by YeniDevirFisNo and typed
            // as FisTipi.Giris.
            clsStokFisiIslemleri.Instance.FisEkle(new clsFisB
            {
                AMBAR_ID1 = clsGenel.User.ambarBilgileri.DEPO_ID,
                ACIKLAMASI = "",
                BELGE_NO = "",
                CARI_ID = 0,
                AMBAR_ID2 = 0,
                EKLEYEN_ID = clsGenel.User.ID,
                EKLEYEN_SAATI = MyTools.Instance.SaatiSayiya(DateTime.Now.Hour, DateTime.Now.Minute, DateTime.Now.Second),
                EKLEYEN_TARIHI = DateTime.Now,
                FaturaID = 0,
                FIRMA_ID1 = 0,
                FIRMA_ID2 = 0,
                FIS_NO = clsStokFisiIslemleri.Instance.YeniDevirFisNo(),
                ID = 0,
                KurID = 0,
                KurDegeri = 1,
                PROJE_ID = 0,
                RezervTarihi = DateTime.Now,
                SAAT = MyTools.Instance.SaatiSayiya(DateTime.Now.Hour, DateTime.Now.Minute, DateTime.Now.Second),
                SEVKIYAT_ID = 0,
                MUSTERI_SIPARIS_NO = "",
                UretimID = 0,
                TUR = (int)FisTipi.Giris,
                TESLIM_TARIHI = DateTime.Now,
                TARIH = DateTime.Now,
                Satirlar = satirlar
            });
        }

        /// <summary>
        /// Disposes the designer's component container only when called from Dispose(), then lets
        /// the base form release its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the ribbon with its two buttons and the grid inside a group box, and hooks the
        /// button clicks, the grid's CellValueChanging and the form's Load. BeginInit/EndInit and
        /// Suspend/ResumeLayout hold back layout until every property is set.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmArtikLotPaketleri));
            ribbonControl1 = new DevExpress.XtraBars.Ribbon.RibbonControl();
            btnSecilenleriRafaAktar = new DevExpress.XtraBars.BarButtonItem();
            btnKapat = new DevExpress.XtraBars.BarButtonItem();
            ribbonPage1 = new DevExpress.XtraBars.Ribbon.RibbonPage();
            ribbonPageGroup1 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            groupControl1 = new DevExpress.XtraEditors.GroupControl();
            gridControl1 = new DevExpress.XtraGrid.GridControl();
            gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            ((System.ComponentModel.ISupportInitialize)ribbonControl1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)groupControl1).BeginInit();
            groupControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)gridControl1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)gridView1).BeginInit();
            SuspendLayout();
            // 
            // ribbonControl1
            // 
            ribbonControl1.ExpandCollapseItem.Id = 0;
            ribbonControl1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
                ribbonControl1.ExpandCollapseItem,
                ribbonControl1.SearchEditItem,
                btnSecilenleriRafaAktar,
                btnKapat});
            ribbonControl1.Location = new System.Drawing.Point(0, 0);
            ribbonControl1.MaxItemId = 3;
            ribbonControl1.Name = "ribbonControl1";
            ribbonControl1.Pages.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPage[] {
                ribbonPage1});
            ribbonControl1.ShowApplicationButton = DevExpress.Utils.DefaultBoolean.False;
            ribbonControl1.ShowPageHeadersMode = DevExpress.XtraBars.Ribbon.ShowPageHeadersMode.Hide;
            ribbonControl1.Size = new System.Drawing.Size(1120, 95);
            ribbonControl1.ToolbarLocation = DevExpress.XtraBars.Ribbon.RibbonQuickAccessToolbarLocation.Hidden;
            // 
            // btnSecilenleriRafaAktar
            // 
            btnSecilenleriRafaAktar.Caption = "SEÇİLENLERİ RAFA AKTAR";
            btnSecilenleriRafaAktar.Id = 1;
            btnSecilenleriRafaAktar.ImageOptions.SvgImage = (DevExpress.Utils.Svg.SvgImage)resources.GetObject("btnSecilenleriRafaAktar.ImageOptions.SvgImage");
            btnSecilenleriRafaAktar.Name = "btnSecilenleriRafaAktar";
            btnSecilenleriRafaAktar.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(btnSecilenleriRafaAktar_ItemClick);
            // 
            // btnKapat
            // 
            btnKapat.Caption = "KAPAT";
            btnKapat.Id = 2;
            btnKapat.ImageOptions.SvgImage = (DevExpress.Utils.Svg.SvgImage)resources.GetObject("btnKapat.ImageOptions.SvgImage");
            btnKapat.Name = "btnKapat";
            btnKapat.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(btnKapat_ItemClick);
            // 
            // ribbonPage1
            // 
            ribbonPage1.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
                ribbonPageGroup1});
            ribbonPage1.Name = "ribbonPage1";
            ribbonPage1.Text = "ConvertedFromBarManager";
            // 
            // ribbonPageGroup1
            // 
            ribbonPageGroup1.ItemLinks.Add(btnSecilenleriRafaAktar);
            ribbonPageGroup1.ItemLinks.Add(btnKapat);
            ribbonPageGroup1.Name = "ribbonPageGroup1";
            ribbonPageGroup1.Text = "İŞLEMLER";
            // 
            // groupControl1
            // 
            groupControl1.Controls.Add(gridControl1);
            groupControl1.Dock = DockStyle.Fill;
            groupControl1.Location = new System.Drawing.Point(0, 95);
            groupControl1.Name = "groupControl1";
            groupControl1.Size = new System.Drawing.Size(1120, 371);
            groupControl1.TabIndex = 1;
            groupControl1.Text = "ARTA KALAN LOT LİSTESİ";
            // 
            // gridControl1
            // 
            gridControl1.Dock = DockStyle.Fill;
            gridControl1.Location = new System.Drawing.Point(2, 20);
            gridControl1.MainView = gridView1;
            gridControl1.MenuManager = ribbonControl1;
            gridControl1.Name = "gridControl1";
            gridControl1.Size = new System.Drawing.Size(1116, 349);
            gridControl1.TabIndex = 0;
            gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
                gridView1});
            // 
            // gridView1
            // 
            gridView1.GridControl = gridControl1;
            gridView1.Name = "gridView1";
            gridView1.OptionsView.ShowGroupPanel = false;
            gridView1.CellValueChanging += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(gridView1_CellValueChanging);
            // 
            // frmArtikLotPaketleri
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(1120, 466);
            Controls.Add(groupControl1);
            Controls.Add(ribbonControl1);
            IconOptions.Image = VALSAVIO.Properties.Resources.Tormevio72dpi;
            Name = "frmArtikLotPaketleri";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "ARTA KALAN LOT PAKETLERİ";
            WindowState = FormWindowState.Maximized;
            Load += new EventHandler(frmArtikLotPaketleri_Load);
            ((System.ComponentModel.ISupportInitialize)ribbonControl1).EndInit();
            ((System.ComponentModel.ISupportInitialize)groupControl1).EndInit();
            groupControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)gridControl1).EndInit();
            ((System.ComponentModel.ISupportInitialize)gridView1).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
