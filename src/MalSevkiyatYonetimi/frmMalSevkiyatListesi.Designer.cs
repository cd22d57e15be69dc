namespace VALSAVIO.MalSevkiyatYonetimi
{
    partial class frmMalSevkiyatListesi
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMalSevkiyatListesi));
            this.ribbonControl1 = new DevExpress.XtraBars.Ribbon.RibbonControl();
            this.btnKapat = new DevExpress.XtraBars.BarButtonItem();
            this.btnMalKabuleBasla = new DevExpress.XtraBars.BarButtonItem();
            this.btnYenile = new DevExpress.XtraBars.BarButtonItem();
            this.btnSevkiyatFisiniYazdir = new DevExpress.XtraBars.BarButtonItem();
            this.btnReddet = new DevExpress.XtraBars.BarButtonItem();
            this.btnSevkiyatiAktar = new DevExpress.XtraBars.BarButtonItem();
            this.btnUstaabasiSec = new DevExpress.XtraBars.BarButtonItem();
            this.btnSiparisFisiniYazdir = new DevExpress.XtraBars.BarButtonItem();
            this.ribbonPage1 = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.ribbonPageGroup1 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
            this.gridControl1 = new DevExpress.XtraGrid.GridControl();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            ((System.ComponentModel.ISupportInitialize)(this.ribbonControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
            this.groupControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // ribbonControl1
            // 
            this.ribbonControl1.ExpandCollapseItem.Id = 0;
            this.ribbonControl1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.ribbonControl1.ExpandCollapseItem,
            this.btnKapat,
            this.btnMalKabuleBasla,
            this.btnYenile,
            this.btnSevkiyatFisiniYazdir,
            this.btnReddet,
            this.btnSevkiyatiAktar,
            this.btnUstaabasiSec,
            this.btnSiparisFisiniYazdir,
            this.ribbonControl1.SearchEditItem});
            this.ribbonControl1.Location = new System.Drawing.Point(0, 0);
            this.ribbonControl1.MaxItemId = 7;
            this.ribbonControl1.Name = "ribbonControl1";
            this.ribbonControl1.Pages.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPage[] {
            this.ribbonPage1});
            this.ribbonControl1.ShowApplicationButton = DevExpress.Utils.DefaultBoolean.False;
            this.ribbonControl1.ShowPageHeadersMode = DevExpress.XtraBars.Ribbon.ShowPageHeadersMode.Hide;
            this.ribbonControl1.Size = new System.Drawing.Size(734, 100);
            this.ribbonControl1.ToolbarLocation = DevExpress.XtraBars.Ribbon.RibbonQuickAccessToolbarLocation.Hidden;
            // 
            // btnKapat
            // 
            this.btnKapat.Caption = "KAPAT";
            this.btnKapat.Id = 4;
            this.btnKapat.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("btnKapat.ImageOptions.Image")));
            this.btnKapat.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("btnKapat.ImageOptions.LargeImage")));
            this.btnKapat.Name = "btnKapat";
            this.btnKapat.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnKapat_ItemClick);
            // 
            // btnMalKabuleBasla
            // 
            this.btnMalKabuleBasla.Caption = "MAL SEVKİYATINA BAŞLA";
            this.btnMalKabuleBasla.Id = 5;
            this.btnMalKabuleBasla.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("btnMalKabuleBasla.ImageOptions.Image")));
            this.btnMalKabuleBasla.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("btnMalKabuleBasla.ImageOptions.LargeImage")));
            this.btnMalKabuleBasla.Name = "btnMalKabuleBasla";
            this.btnMalKabuleBasla.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnMalKabuleBasla_ItemClick);
            // 
            // btnYenile
            // 
            this.btnYenile.Caption = "EKRANI YENİLE";
            this.btnYenile.Id = 6;
            this.btnYenile.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("btnYenile.ImageOptions.Image")));
            this.btnYenile.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("btnYenile.ImageOptions.LargeImage")));
            this.btnYenile.Name = "btnYenile";
            this.btnYenile.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnYenile_ItemClick);
            // 
            // btnSevkiyatFisiniYazdir
            // 
            this.btnSevkiyatFisiniYazdir.Caption = "SEVKİYAT FİŞİNİ YAZDIR";
            this.btnSevkiyatFisiniYazdir.Id = 7;
            this.btnSevkiyatFisiniYazdir.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("btnSevkiyatFisiniYazdir.ImageOptions.Image")));
            this.btnSevkiyatFisiniYazdir.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("btnSevkiyatFisiniYazdir.ImageOptions.LargeImage")));
            this.btnSevkiyatFisiniYazdir.Name = "btnSevkiyatFisiniYazdir";
            this.btnSevkiyatFisiniYazdir.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnSevkiyatFisiniYazdir_ItemClick);
            // 
            // btnReddet
            // 
            this.btnReddet.Caption = "SEVKİYATI REDDET";
            this.btnReddet.Id = 8;
            this.btnReddet.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("btnReddet.ImageOptions.Image")));
            this.btnReddet.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("btnReddet.ImageOptions.LargeImage")));
            this.btnReddet.Name = "btnReddet";
            this.btnReddet.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem1_ItemClick);
            // 
            // btnSevkiyatiAktar
            // 
            this.btnSevkiyatiAktar.Caption = "SEVKİYATI\r\nAKTAR";
            this.btnSevkiyatiAktar.Id = 4;
            this.btnSevkiyatiAktar.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("btnSevkiyatiAktar.ImageOptions.Image")));
            this.btnSevkiyatiAktar.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("btnSevkiyatiAktar.ImageOptions.LargeImage")));
            this.btnSevkiyatiAktar.Name = "btnSevkiyatiAktar";
            this.btnSevkiyatiAktar.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnSevkiyatiAktar_ItemClick);
            // 
            // btnUstaabasiSec
            // 
            this.btnUstaabasiSec.Caption = "USTABAŞI SEÇ";
            this.btnUstaabasiSec.Id = 5;
            this.btnUstaabasiSec.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("btnUstaabasiSec.ImageOptions.Image")));
            this.btnUstaabasiSec.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("btnUstaabasiSec.ImageOptions.LargeImage")));
            this.btnUstaabasiSec.Name = "btnUstaabasiSec";
            this.btnUstaabasiSec.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnUstaabasiSec_ItemClick);
            // 
            // btnSiparisFisiniYazdir
            // 
            this.btnSiparisFisiniYazdir.Caption = "SİPARİŞ FİŞİNİ YAZDIR";
            this.btnSiparisFisiniYazdir.Id = 6;
            this.btnSiparisFisiniYazdir.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("btnSiparisFisiniYazdir.ImageOptions.Image")));
            this.btnSiparisFisiniYazdir.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("btnSiparisFisiniYazdir.ImageOptions.LargeImage")));
            this.btnSiparisFisiniYazdir.Name = "btnSiparisFisiniYazdir";
            this.btnSiparisFisiniYazdir.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnSiparisFisiniYazdir_ItemClick);
            // 
            // ribbonPage1
            // 
            this.ribbonPage1.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.ribbonPageGroup1});
            this.ribbonPage1.Name = "ribbonPage1";
            this.ribbonPage1.Text = "ConvertedFromBarManager";
            // 
            // ribbonPageGroup1
            // 
            this.ribbonPageGroup1.AllowTextClipping = false;
            this.ribbonPageGroup1.CaptionButtonVisible = DevExpress.Utils.DefaultBoolean.False;
            this.ribbonPageGroup1.ItemLinks.Add(this.btnYenile);
            this.ribbonPageGroup1.ItemLinks.Add(this.btnMalKabuleBasla);
            this.ribbonPageGroup1.ItemLinks.Add(this.btnUstaabasiSec);
            this.ribbonPageGroup1.ItemLinks.Add(this.btnSevkiyatiAktar);
            this.ribbonPageGroup1.ItemLinks.Add(this.btnReddet);
            this.ribbonPageGroup1.ItemLinks.Add(this.btnSiparisFisiniYazdir);
            this.ribbonPageGroup1.ItemLinks.Add(this.btnSevkiyatFisiniYazdir);
            this.ribbonPageGroup1.ItemLinks.Add(this.btnKapat);
            this.ribbonPageGroup1.Name = "ribbonPageGroup1";
            this.ribbonPageGroup1.Text = "PARAMETRELER";
            // 
            // groupControl1
            // 
            this.groupControl1.Controls.Add(this.gridControl1);
            this.groupControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupControl1.Location = new System.Drawing.Point(0, 100);
            this.groupControl1.Name = "groupControl1";
            this.groupControl1.Size = new System.Drawing.Size(734, 311);
            this.groupControl1.TabIndex = 1;
            this.groupControl1.Text = "MAL SEVKİYAT LİSTESİ";
            // 
            // gridControl1
            // 
            this.gridControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControl1.Location = new System.Drawing.Point(2, 23);
            this.gridControl1.MainView = this.gridView1;
            this.gridControl1.MenuManager = this.ribbonControl1;
            this.gridControl1.Name = "gridControl1";
            this.gridControl1.Size = new System.Drawing.Size(730, 286);
            this.gridControl1.TabIndex = 1;
            this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
            // 
            // gridView1
            // 
            this.gridView1.GridControl = this.gridControl1;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsBehavior.Editable = false;
            this.gridView1.OptionsBehavior.ReadOnly = true;
            this.gridView1.OptionsView.ShowGroupPanel = false;
            this.gridView1.DoubleClick += new System.EventHandler(this.gridView1_DoubleClick);
            // 
            // frmMalSevkiyatListesi
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(734, 411);
            this.Controls.Add(this.groupControl1);
            this.Controls.Add(this.ribbonControl1);
            this.IconOptions.Icon = ((System.Drawing.Icon)(resources.GetObject("frmMalSevkiyatListesi.IconOptions.Icon")));
            this.Name = "frmMalSevkiyatListesi";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "MAL SEVKİYAT YÖNETİMİ";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.frmMalSevkiyatListesi_Load);
            ((System.ComponentModel.ISupportInitialize)(this.ribbonControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
            this.groupControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private DevExpress.XtraBars.Ribbon.RibbonControl ribbonControl1;
        private DevExpress.XtraBars.Ribbon.RibbonPage ribbonPage1;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup1;
        private DevExpress.XtraBars.BarButtonItem btnKapat;
        private DevExpress.XtraEditors.GroupControl groupControl1;
        private DevExpress.XtraBars.BarButtonItem btnMalKabuleBasla;
        private DevExpress.XtraBars.BarButtonItem btnYenile;
        private DevExpress.XtraBars.BarButtonItem btnSevkiyatFisiniYazdir;
        private DevExpress.XtraBars.BarButtonItem btnReddet;
        private DevExpress.XtraBars.BarButtonItem btnSevkiyatiAktar;
        private DevExpress.XtraBars.BarButtonItem btnUstaabasiSec;
        private DevExpress.XtraBars.BarButtonItem btnSiparisFisiniYazdir;
        private DevExpress.XtraGrid.GridControl gridControl1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
    }
}
