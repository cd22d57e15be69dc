namespace VALSAVIO.MalSevkiyatYonetimi.DosyaGoruntuleme
{
    partial class frmSiparisDosyalari
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.ListView listView1;
        private DevExpress.XtraBars.Ribbon.RibbonControl ribbonControl1;
        private DevExpress.XtraBars.Ribbon.RibbonPage ribbonPage1;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup1;
        private System.Windows.Forms.ImageList imgLarge;
        private DevExpress.XtraBars.BarButtonItem btnEkraniKapat;
        private DevExpress.XtraBars.BarStaticItem barStaticItem1;
        private DevExpress.XtraBars.BarEditItem txtFilePath;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit1;
        private DevExpress.XtraBars.BarButtonItem btnTestEt;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup2;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSiparisDosyalari));
            this.listView1 = new System.Windows.Forms.ListView();
            this.imgLarge = new System.Windows.Forms.ImageList(this.components);
            this.ribbonControl1 = new DevExpress.XtraBars.Ribbon.RibbonControl();
            this.btnEkraniKapat = new DevExpress.XtraBars.BarButtonItem();
            this.barStaticItem1 = new DevExpress.XtraBars.BarStaticItem();
            this.txtFilePath = new DevExpress.XtraBars.BarEditItem();
            this.repositoryItemTextEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.btnTestEt = new DevExpress.XtraBars.BarButtonItem();
            this.ribbonPage1 = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.ribbonPageGroup1 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroup2 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            ((System.ComponentModel.ISupportInitialize)(this.ribbonControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).BeginInit();
            this.SuspendLayout();
            // 
            // listView1
            // 
            this.listView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listView1.HideSelection = false;
            this.listView1.LargeImageList = this.imgLarge;
            this.listView1.Location = new System.Drawing.Point(0, 96);
            this.listView1.MultiSelect = false;
            this.listView1.Name = "listView1";
            this.listView1.Size = new System.Drawing.Size(1112, 385);
            this.listView1.TabIndex = 1;
            this.listView1.UseCompatibleStateImageBehavior = false;
            this.listView1.DoubleClick += new System.EventHandler(this.listView1_DoubleClick);
            // 
            // imgLarge
            // 
            this.imgLarge.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgLarge.ImageStream")));
            this.imgLarge.TransparentColor = System.Drawing.Color.Transparent;
            this.imgLarge.Images.SetKeyName(0, "icn256_jpg.png");
            this.imgLarge.Images.SetKeyName(1, "icn256_pdf.png");
            this.imgLarge.Images.SetKeyName(2, "icn256_png.png");
            this.imgLarge.Images.SetKeyName(3, "icn256_rar.png");
            this.imgLarge.Images.SetKeyName(4, "icn256_txt.png");
            this.imgLarge.Images.SetKeyName(5, "icn256_word.png");
            this.imgLarge.Images.SetKeyName(6, "icn256_xls.png");
            // 
            // ribbonControl1
            // 
            this.ribbonControl1.ExpandCollapseItem.Id = 0;
            this.ribbonControl1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.ribbonControl1.ExpandCollapseItem,
            this.ribbonControl1.SearchEditItem,
            this.btnEkraniKapat,
            this.barStaticItem1,
            this.txtFilePath,
            this.btnTestEt});
            this.ribbonControl1.Location = new System.Drawing.Point(0, 0);
            this.ribbonControl1.MaxItemId = 5;
            this.ribbonControl1.Name = "ribbonControl1";
            this.ribbonControl1.Pages.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPage[] {
            this.ribbonPage1});
            this.ribbonControl1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemTextEdit1});
            this.ribbonControl1.ShowApplicationButton = DevExpress.Utils.DefaultBoolean.False;
            this.ribbonControl1.ShowPageHeadersMode = DevExpress.XtraBars.Ribbon.ShowPageHeadersMode.Show;
            this.ribbonControl1.Size = new System.Drawing.Size(1112, 96);
            this.ribbonControl1.ToolbarLocation = DevExpress.XtraBars.Ribbon.RibbonQuickAccessToolbarLocation.Hidden;
            this.ribbonControl1.Click += new System.EventHandler(this.ribbonControl1_Click);
            // 
            // btnEkraniKapat
            // 
            this.btnEkraniKapat.Caption = "EKRANI KAPAT";
            this.btnEkraniKapat.Id = 1;
            this.btnEkraniKapat.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("btnEkraniKapat.ImageOptions.Image")));
            this.btnEkraniKapat.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("btnEkraniKapat.ImageOptions.LargeImage")));
            this.btnEkraniKapat.Name = "btnEkraniKapat";
            this.btnEkraniKapat.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnEkraniKapat_ItemClick);
            // 
            // barStaticItem1
            // 
            this.barStaticItem1.Caption = "FILE PATH";
            this.barStaticItem1.Id = 2;
            this.barStaticItem1.Name = "barStaticItem1";
            // 
            // txtFilePath
            // 
            this.txtFilePath.Edit = this.repositoryItemTextEdit1;
            this.txtFilePath.EditWidth = 300;
            this.txtFilePath.Id = 3;
            this.txtFilePath.Name = "txtFilePath";
            // 
            // repositoryItemTextEdit1
            // 
            this.repositoryItemTextEdit1.AutoHeight = false;
            this.repositoryItemTextEdit1.Name = "repositoryItemTextEdit1";
            // 
            // btnTestEt
            // 
            this.btnTestEt.Caption = "TEST ET";
            this.btnTestEt.Id = 4;
            this.btnTestEt.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("btnTestEt.ImageOptions.Image")));
            this.btnTestEt.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("btnTestEt.ImageOptions.LargeImage")));
            this.btnTestEt.Name = "btnTestEt";
            this.btnTestEt.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnTestEt_ItemClick);
            // 
            // ribbonPage1
            // 
            this.ribbonPage1.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.ribbonPageGroup2,
            this.ribbonPageGroup1});
            this.ribbonPage1.Name = "ribbonPage1";
            this.ribbonPage1.Text = "ConvertedFromBarManager";
            // 
            // ribbonPageGroup1
            // 
            this.ribbonPageGroup1.ItemLinks.Add(this.btnEkraniKapat, true);
            this.ribbonPageGroup1.Name = "ribbonPageGroup1";
            // 
            // ribbonPageGroup2
            // 
            this.ribbonPageGroup2.ItemLinks.Add(this.barStaticItem1);
            this.ribbonPageGroup2.ItemLinks.Add(this.txtFilePath);
            this.ribbonPageGroup2.ItemLinks.Add(this.btnTestEt);
            this.ribbonPageGroup2.Name = "ribbonPageGroup2";
            this.ribbonPageGroup2.Text = "TEST";
            this.ribbonPageGroup2.Visible = false;
            // 
            // frmSiparisDosyalari
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1112, 481);
            this.Controls.Add(this.listView1);
            this.Controls.Add(this.ribbonControl1);
            this.IconOptions.Image = global::VALSAVIO.Properties.Resources.Tormevio72dpi;
            this.Name = "frmSiparisDosyalari";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "SİPARİŞ DOSYALARI";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.frmSiparisDosyalari_Load);
            ((System.ComponentModel.ISupportInitialize)(this.ribbonControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

    }
}
