namespace VALSAVIO
{
    partial class frmAnaMenu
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
            this.ribbonControl1 = new DevExpress.XtraBars.Ribbon.RibbonControl();
            this.btnKapat = new DevExpress.XtraBars.BarButtonItem();
            this.btnMalKabul = new DevExpress.XtraBars.BarButtonItem();
            this.btnIadeYonetim = new DevExpress.XtraBars.BarButtonItem();
            this.btnSevkiyatSorumlusu = new DevExpress.XtraBars.BarButtonItem();
            this.btnMalSevkiyat = new DevExpress.XtraBars.BarButtonItem();
            this.btnAmbarTransfer = new DevExpress.XtraBars.BarButtonItem();
            this.ribbonPage1 = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.ribbonPageGroup1 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            ((System.ComponentModel.ISupportInitialize)(this.ribbonControl1)).BeginInit();
            this.SuspendLayout();
            // 
            // ribbonControl1
            // 
            this.ribbonControl1.ExpandCollapseItem.Id = 0;
            this.ribbonControl1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.ribbonControl1.ExpandCollapseItem,
            this.btnKapat,
            this.btnMalKabul,
            this.btnIadeYonetim,
            this.btnSevkiyatSorumlusu,
            this.btnMalSevkiyat,
            this.btnAmbarTransfer,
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
            this.btnKapat.Id = 1;
            this.btnKapat.Name = "btnKapat";
            this.btnKapat.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnKapat_ItemClick);
            // 
            // btnMalKabul
            // 
            this.btnMalKabul.Caption = "MAL KABUL";
            this.btnMalKabul.Id = 2;
            this.btnMalKabul.Name = "btnMalKabul";
            this.btnMalKabul.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnMalKabul_ItemClick);
            // 
            // btnIadeYonetim
            // 
            this.btnIadeYonetim.Caption = "İADE YÖNETİM";
            this.btnIadeYonetim.Id = 3;
            this.btnIadeYonetim.Name = "btnIadeYonetim";
            this.btnIadeYonetim.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnIadeYonetim_ItemClick);
            // 
            // btnSevkiyatSorumlusu
            // 
            this.btnSevkiyatSorumlusu.Caption = "SEVKİYAT SORUMLUSU";
            this.btnSevkiyatSorumlusu.Id = 4;
            this.btnSevkiyatSorumlusu.Name = "btnSevkiyatSorumlusu";
            this.btnSevkiyatSorumlusu.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnSevkiyatSorumlusu_ItemClick);
            // 
            // btnMalSevkiyat
            // 
            this.btnMalSevkiyat.Caption = "MAL SEVKİYAT";
            this.btnMalSevkiyat.Id = 5;
            this.btnMalSevkiyat.Name = "btnMalSevkiyat";
            this.btnMalSevkiyat.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnMalSevkiyat_ItemClick);
            // 
            // btnAmbarTransfer
            // 
            this.btnAmbarTransfer.Caption = "AMBAR TRANSFER";
            this.btnAmbarTransfer.Id = 6;
            this.btnAmbarTransfer.Name = "btnAmbarTransfer";
            this.btnAmbarTransfer.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnAmbarTransfer_ItemClick);
            // 
            // ribbonPage1
            // 
            this.ribbonPage1.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.ribbonPageGroup1});
            this.ribbonPage1.Name = "ribbonPage1";
            this.ribbonPage1.Text = "ANA MENÜ";
            // 
            // ribbonPageGroup1
            // 
            this.ribbonPageGroup1.AllowTextClipping = false;
            this.ribbonPageGroup1.CaptionButtonVisible = DevExpress.Utils.DefaultBoolean.False;
            this.ribbonPageGroup1.ItemLinks.Add(this.btnMalKabul);
            this.ribbonPageGroup1.ItemLinks.Add(this.btnMalSevkiyat);
            this.ribbonPageGroup1.ItemLinks.Add(this.btnAmbarTransfer);
            this.ribbonPageGroup1.ItemLinks.Add(this.btnIadeYonetim);
            this.ribbonPageGroup1.ItemLinks.Add(this.btnSevkiyatSorumlusu);
            this.ribbonPageGroup1.ItemLinks.Add(this.btnKapat);
            this.ribbonPageGroup1.Name = "ribbonPageGroup1";
            this.ribbonPageGroup1.Text = "MODÜLLER";
            // 
            // frmAnaMenu
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(734, 411);
            this.Controls.Add(this.ribbonControl1);
            this.Name = "frmAnaMenu";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "VALSAVIO";
            ((System.ComponentModel.ISupportInitialize)(this.ribbonControl1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private DevExpress.XtraBars.Ribbon.RibbonControl ribbonControl1;
        private DevExpress.XtraBars.Ribbon.RibbonPage ribbonPage1;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup1;
        private DevExpress.XtraBars.BarButtonItem btnKapat;
        private DevExpress.XtraBars.BarButtonItem btnAmbarTransfer;
        private DevExpress.XtraBars.BarButtonItem btnMalSevkiyat;
        private DevExpress.XtraBars.BarButtonItem btnSevkiyatSorumlusu;
        private DevExpress.XtraBars.BarButtonItem btnMalKabul;
        private DevExpress.XtraBars.BarButtonItem btnIadeYonetim;
    }
}
