namespace VALSAVIO.MalSevkiyatYonetimi
{
    partial class frmAmbarTransfer
    {
        private System.ComponentModel.IContainer components;

        private DevExpress.XtraBars.Ribbon.RibbonControl ribbonControl1;

        private DevExpress.XtraBars.Ribbon.RibbonPage ribbonPage1;

        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup1;

        private DevExpress.XtraBars.BarButtonItem btnKapat;

        private DevExpress.XtraEditors.GroupControl groupControl1;

        private DevExpress.XtraBars.BarButtonItem btnMalKabuleBasla;

        private DevExpress.XtraGrid.GridControl gridControl1;

        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;

        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBox1;

        private DevExpress.XtraBars.BarButtonItem btnYenile;

        private DevExpress.XtraBars.BarButtonItem btnSevkiyatFisiniYazdir;

        private DevExpress.XtraBars.BarButtonItem btnReddet;

        private DevExpress.XtraBars.BarButtonItem btnSevkiyatiAktar;

        private DevExpress.XtraBars.BarButtonItem btnUstaabasiSec;

        private DevExpress.XtraBars.BarButtonItem btnSiparisFisiniYazdir;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmAmbarTransfer));
            ribbonControl1 = new DevExpress.XtraBars.Ribbon.RibbonControl();
            btnKapat = new DevExpress.XtraBars.BarButtonItem();
            btnMalKabuleBasla = new DevExpress.XtraBars.BarButtonItem();
            btnYenile = new DevExpress.XtraBars.BarButtonItem();
            btnSevkiyatFisiniYazdir = new DevExpress.XtraBars.BarButtonItem();
            btnReddet = new DevExpress.XtraBars.BarButtonItem();
            btnSevkiyatiAktar = new DevExpress.XtraBars.BarButtonItem();
            btnUstaabasiSec = new DevExpress.XtraBars.BarButtonItem();
            btnSiparisFisiniYazdir = new DevExpress.XtraBars.BarButtonItem();
            ribbonPage1 = new DevExpress.XtraBars.Ribbon.RibbonPage();
            ribbonPageGroup1 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            groupControl1 = new DevExpress.XtraEditors.GroupControl();
            gridControl1 = new DevExpress.XtraGrid.GridControl();
            gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            repositoryItemComboBox1 = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            ((System.ComponentModel.ISupportInitialize)ribbonControl1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)groupControl1).BeginInit();
            groupControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)gridControl1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)gridView1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)repositoryItemComboBox1).BeginInit();
            SuspendLayout();
            ribbonControl1.ExpandCollapseItem.Id = 0;
            ribbonControl1.Items.AddRange(new DevExpress.XtraBars.BarItem[] { ribbonControl1.ExpandCollapseItem, ribbonControl1.SearchEditItem, btnKapat, btnMalKabuleBasla, btnYenile, btnSevkiyatFisiniYazdir, btnReddet, btnSevkiyatiAktar, btnUstaabasiSec, btnSiparisFisiniYazdir });
            ribbonControl1.Location = new System.Drawing.Point(0, 0);
            ribbonControl1.MaxItemId = 7;
            ribbonControl1.Name = "ribbonControl1";
            ribbonControl1.Pages.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPage[] { ribbonPage1 });
            ribbonControl1.ShowApplicationButton = DevExpress.Utils.DefaultBoolean.False;
            ribbonControl1.ShowPageHeadersMode = DevExpress.XtraBars.Ribbon.ShowPageHeadersMode.Hide;
            ribbonControl1.Size = new System.Drawing.Size(734, 95);
            ribbonControl1.ToolbarLocation = DevExpress.XtraBars.Ribbon.RibbonQuickAccessToolbarLocation.Hidden;
            btnKapat.Caption = "KAPAT";
            btnKapat.Id = 4;
            btnKapat.ImageOptions.Image = (System.Drawing.Image)resources.GetObject("btnKapat.ImageOptions.Image");
            btnKapat.ImageOptions.LargeImage = (System.Drawing.Image)resources.GetObject("btnKapat.ImageOptions.LargeImage");
            btnKapat.Name = "btnKapat";
            btnKapat.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(btnKapat_ItemClick);
            btnMalKabuleBasla.Caption = "MAL SEVKİYATINA BAŞLA";
            btnMalKabuleBasla.Id = 5;
            btnMalKabuleBasla.ImageOptions.Image = (System.Drawing.Image)resources.GetObject("btnMalKabuleBasla.ImageOptions.Image");
            btnMalKabuleBasla.ImageOptions.LargeImage = (System.Drawing.Image)resources.GetObject("btnMalKabuleBasla.ImageOptions.LargeImage");
            btnMalKabuleBasla.Name = "btnMalKabuleBasla";
            btnMalKabuleBasla.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(btnMalKabuleBasla_ItemClick);
            btnYenile.Caption = "EKRANI YENİLE";
            btnYenile.Id = 6;
            btnYenile.ImageOptions.Image = (System.Drawing.Image)resources.GetObject("btnYenile.ImageOptions.Image");
            btnYenile.ImageOptions.LargeImage = (System.Drawing.Image)resources.GetObject("btnYenile.ImageOptions.LargeImage");
            btnYenile.Name = "btnYenile";
            btnYenile.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(btnYenile_ItemClick);
            btnSevkiyatFisiniYazdir.Caption = "SEVKİYAT FİŞİNİ YAZDIR";
            btnSevkiyatFisiniYazdir.Id = 7;
            btnSevkiyatFisiniYazdir.ImageOptions.Image = (System.Drawing.Image)resources.GetObject("btnSevkiyatFisiniYazdir.ImageOptions.Image");
            btnSevkiyatFisiniYazdir.ImageOptions.LargeImage = (System.Drawing.Image)resources.GetObject("btnSevkiyatFisiniYazdir.ImageOptions.LargeImage");
            btnSevkiyatFisiniYazdir.Name = "btnSevkiyatFisiniYazdir";
            btnSevkiyatFisiniYazdir.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(btnSevkiyatFisiniYazdir_ItemClick);
            btnReddet.Caption = "SEVKİYATI REDDET";
            btnReddet.Id = 8;
            btnReddet.ImageOptions.Image = (System.Drawing.Image)resources.GetObject("btnReddet.ImageOptions.Image");
            btnReddet.ImageOptions.LargeImage = (System.Drawing.Image)resources.GetObject("btnReddet.ImageOptions.LargeImage");
            btnReddet.Name = "btnReddet";
            btnReddet.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(barButtonItem1_ItemClick);
            btnSevkiyatiAktar.Caption = "SEVKİYATI\r\nAKTAR";
            btnSevkiyatiAktar.Id = 4;
            btnSevkiyatiAktar.ImageOptions.Image = (System.Drawing.Image)resources.GetObject("btnSevkiyatiAktar.ImageOptions.Image");
            btnSevkiyatiAktar.ImageOptions.LargeImage = (System.Drawing.Image)resources.GetObject("btnSevkiyatiAktar.ImageOptions.LargeImage");
            btnSevkiyatiAktar.Name = "btnSevkiyatiAktar";
            btnSevkiyatiAktar.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(btnSevkiyatiAktar_ItemClick);
            btnUstaabasiSec.Caption = "USTABAŞI SEÇ";
            btnUstaabasiSec.Id = 5;
            btnUstaabasiSec.ImageOptions.Image = (System.Drawing.Image)resources.GetObject("btnUstaabasiSec.ImageOptions.Image");
            btnUstaabasiSec.ImageOptions.LargeImage = (System.Drawing.Image)resources.GetObject("btnUstaabasiSec.ImageOptions.LargeImage");
            btnUstaabasiSec.Name = "btnUstaabasiSec";
            btnUstaabasiSec.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(btnUstaabasiSec_ItemClick);
            btnSiparisFisiniYazdir.Caption = "SİPARİŞ FİŞİNİ YAZDIR";
            btnSiparisFisiniYazdir.Id = 6;
            btnSiparisFisiniYazdir.ImageOptions.Image = (System.Drawing.Image)resources.GetObject("btnSiparisFisiniYazdir.ImageOptions.Image");
            btnSiparisFisiniYazdir.ImageOptions.LargeImage = (System.Drawing.Image)resources.GetObject("btnSiparisFisiniYazdir.ImageOptions.LargeImage");
            btnSiparisFisiniYazdir.Name = "btnSiparisFisiniYazdir";
            btnSiparisFisiniYazdir.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(btnSiparisFisiniYazdir_ItemClick);
            ribbonPage1.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] { ribbonPageGroup1 });
            ribbonPage1.Name = "ribbonPage1";
            ribbonPage1.Text = "ConvertedFromBarManager";
            ribbonPageGroup1.AllowTextClipping = false;
            ribbonPageGroup1.CaptionButtonVisible = DevExpress.Utils.DefaultBoolean.False;
            ribbonPageGroup1.ItemLinks.Add(btnYenile);
            ribbonPageGroup1.ItemLinks.Add(btnMalKabuleBasla);
            ribbonPageGroup1.ItemLinks.Add(btnUstaabasiSec);
            ribbonPageGroup1.ItemLinks.Add(btnSevkiyatiAktar);
            ribbonPageGroup1.ItemLinks.Add(btnReddet);
            ribbonPageGroup1.ItemLinks.Add(btnSiparisFisiniYazdir);
            ribbonPageGroup1.ItemLinks.Add(btnSevkiyatFisiniYazdir);
            ribbonPageGroup1.ItemLinks.Add(btnKapat);
            ribbonPageGroup1.Name = "ribbonPageGroup1";
            ribbonPageGroup1.Text = "PARAMETRELER";
            groupControl1.Controls.Add(gridControl1);
            groupControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            groupControl1.Location = new System.Drawing.Point(0, 95);
            groupControl1.Name = "groupControl1";
            groupControl1.Size = new System.Drawing.Size(734, 316);
            groupControl1.TabIndex = 1;
            groupControl1.Text = "MAL SEVKİYAT LİSTESİ";
            gridControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            gridControl1.Font = new System.Drawing.Font("Calibri", 12F);
            gridControl1.Location = new System.Drawing.Point(2, 20);
            gridControl1.LookAndFeel.UseDefaultLookAndFeel = false;
            gridControl1.MainView = gridView1;
            gridControl1.Name = "gridControl1";
            gridControl1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] { repositoryItemComboBox1 });
            gridControl1.Size = new System.Drawing.Size(730, 294);
            gridControl1.TabIndex = 2;
            gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { gridView1 });
            gridView1.Appearance.FocusedRow.Font = new System.Drawing.Font("Calibri", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 162);
            gridView1.Appearance.FocusedRow.Options.UseFont = true;
            gridView1.Appearance.FooterPanel.Font = new System.Drawing.Font("Calibri", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 162);
            gridView1.Appearance.FooterPanel.ForeColor = System.Drawing.Color.Red;
            gridView1.Appearance.FooterPanel.Options.UseFont = true;
            gridView1.Appearance.FooterPanel.Options.UseForeColor = true;
            gridView1.Appearance.HeaderPanel.Font = new System.Drawing.Font("Calibri", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 162);
            gridView1.Appearance.HeaderPanel.Options.UseFont = true;
            gridView1.Appearance.Row.Font = new System.Drawing.Font("Calibri", 20F);
            gridView1.Appearance.Row.Options.UseFont = true;
            gridView1.Appearance.SelectedRow.Font = new System.Drawing.Font("Calibri", 20F, System.Drawing.FontStyle.Bold);
            gridView1.Appearance.SelectedRow.Options.UseFont = true;
            gridView1.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            gridView1.GridControl = gridControl1;
            gridView1.Name = "gridView1";
            gridView1.OptionsBehavior.Editable = false;
            gridView1.OptionsBehavior.ReadOnly = true;
            gridView1.OptionsView.ShowGroupPanel = false;
            gridView1.DoubleClick += new System.EventHandler(gridView1_DoubleClick);
            repositoryItemComboBox1.AutoHeight = false;
            repositoryItemComboBox1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            repositoryItemComboBox1.Name = "repositoryItemComboBox1";
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(734, 411);
            Controls.Add(groupControl1);
            Controls.Add(ribbonControl1);
            IconOptions.Icon = (System.Drawing.Icon)resources.GetObject("frmAmbarTransfer.IconOptions.Icon");
            Name = "frmAmbarTransfer";
            StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            Text = "AMBAR TRANSFER YÖNETİMİ";
            WindowState = System.Windows.Forms.FormWindowState.Maximized;
            Load += new System.EventHandler(frmAmbarTransfer_Load);
            ((System.ComponentModel.ISupportInitialize)ribbonControl1).EndInit();
            ((System.ComponentModel.ISupportInitialize)groupControl1).EndInit();
            groupControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)gridControl1).EndInit();
            ((System.ComponentModel.ISupportInitialize)gridView1).EndInit();
            ((System.ComponentModel.ISupportInitialize)repositoryItemComboBox1).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
