namespace VALSAVIO.MalKabulYonetimi
{
    partial class rptEtiketBasimi
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(rptEtiketBasimi));
            DevExpress.XtraPrinting.BarCode.QRCodeGenerator qrCodeGenerator1 = new DevExpress.XtraPrinting.BarCode.QRCodeGenerator();
            this.Detail = new DevExpress.XtraReports.UI.DetailBand();
            this.xrPictureBox1 = new DevExpress.XtraReports.UI.XRPictureBox();
            this.lblBilgi = new DevExpress.XtraReports.UI.XRLabel();
            this.lblBilgiler = new DevExpress.XtraReports.UI.XRLabel();
            this.barKod = new DevExpress.XtraReports.UI.XRBarCode();
            this.TopMargin = new DevExpress.XtraReports.UI.TopMarginBand();
            this.BottomMargin = new DevExpress.XtraReports.UI.BottomMarginBand();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // Detail
            // 
            this.Detail.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrPictureBox1,
            this.lblBilgi,
            this.lblBilgiler,
            this.barKod});
            this.Detail.Dpi = 254F;
            this.Detail.HeightF = 450F;
            this.Detail.Name = "Detail";
            this.Detail.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 254F);
            this.Detail.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // xrPictureBox1
            // 
            this.xrPictureBox1.Dpi = 254F;
            this.xrPictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("xrPictureBox1.Image")));
            this.xrPictureBox1.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            this.xrPictureBox1.Name = "xrPictureBox1";
            this.xrPictureBox1.SizeF = new System.Drawing.SizeF(509.2708F, 107.0208F);
            this.xrPictureBox1.Sizing = DevExpress.XtraPrinting.ImageSizeMode.ZoomImage;
            // 
            // lblBilgi
            // 
            this.lblBilgi.Dpi = 254F;
            this.lblBilgi.Font = new System.Drawing.Font("Calibri", 9.75F, System.Drawing.FontStyle.Bold);
            this.lblBilgi.LocationFloat = new DevExpress.Utils.PointFloat(136.4792F, 107.0208F);
            this.lblBilgi.Multiline = true;
            this.lblBilgi.Name = "lblBilgi";
            this.lblBilgi.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.lblBilgi.SizeF = new System.Drawing.SizeF(372.7917F, 330.9376F);
            this.lblBilgi.StylePriority.UseFont = false;
            this.lblBilgi.StylePriority.UseTextAlignment = false;
            this.lblBilgi.Text = ": {0}\r\n: {1}\r\n: {2}\r\n: {3}\r\n: {4}\r\n: {5}\r\n: {6}";
            this.lblBilgi.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // lblBilgiler
            // 
            this.lblBilgiler.Dpi = 254F;
            this.lblBilgiler.Font = new System.Drawing.Font("Calibri", 9.75F, System.Drawing.FontStyle.Bold);
            this.lblBilgiler.LocationFloat = new DevExpress.Utils.PointFloat(0F, 107.0208F);
            this.lblBilgiler.Multiline = true;
            this.lblBilgiler.Name = "lblBilgiler";
            this.lblBilgiler.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.lblBilgiler.SizeF = new System.Drawing.SizeF(136.4792F, 330.9375F);
            this.lblBilgiler.StylePriority.UseFont = false;
            this.lblBilgiler.StylePriority.UseTextAlignment = false;
            this.lblBilgiler.Text = "KALİTE\r\nYÜZEY\r\nMENŞE\r\nÇAP / K\r\nEN / ET\r\nBOY\r\nLOT NO";
            this.lblBilgiler.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // barKod
            // 
            this.barKod.Alignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            this.barKod.AutoModule = true;
            this.barKod.Dpi = 254F;
            this.barKod.Font = new System.Drawing.Font("Calibri", 9.75F);
            this.barKod.LocationFloat = new DevExpress.Utils.PointFloat(509.2708F, 242.6667F);
            this.barKod.Module = 5.08F;
            this.barKod.Name = "barKod";
            this.barKod.Padding = new DevExpress.XtraPrinting.PaddingInfo(25, 25, 0, 0, 254F);
            this.barKod.ShowText = false;
            this.barKod.SizeF = new System.Drawing.SizeF(200.5833F, 195.2916F);
            this.barKod.StylePriority.UseFont = false;
            qrCodeGenerator1.Version = DevExpress.XtraPrinting.BarCode.QRCodeVersion.Version1;
            this.barKod.Symbology = qrCodeGenerator1;
            this.barKod.Text = "9999999999999";
            // 
            // TopMargin
            // 
            this.TopMargin.Dpi = 254F;
            this.TopMargin.HeightF = 0F;
            this.TopMargin.Name = "TopMargin";
            this.TopMargin.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 254F);
            this.TopMargin.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // BottomMargin
            // 
            this.BottomMargin.Dpi = 254F;
            this.BottomMargin.HeightF = 0F;
            this.BottomMargin.Name = "BottomMargin";
            this.BottomMargin.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 254F);
            this.BottomMargin.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // rptEtiketBasimi
            // 
            this.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.Detail,
            this.TopMargin,
            this.BottomMargin});
            this.Dpi = 254F;
            this.Margins = new System.Drawing.Printing.Margins(13, 24, 0, 0);
            this.PageHeight = 450;
            this.PageWidth = 750;
            this.PaperKind = System.Drawing.Printing.PaperKind.Custom;
            this.ReportUnit = DevExpress.XtraReports.UI.ReportUnit.TenthsOfAMillimeter;
            this.Version = "15.2";
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();

        }

        #endregion

        private DevExpress.XtraReports.UI.DetailBand Detail;
        private DevExpress.XtraReports.UI.TopMarginBand TopMargin;
        private DevExpress.XtraReports.UI.BottomMarginBand BottomMargin;
        public DevExpress.XtraReports.UI.XRBarCode barKod;
        private DevExpress.XtraReports.UI.XRPictureBox xrPictureBox1;
        public DevExpress.XtraReports.UI.XRLabel lblBilgi;
        private DevExpress.XtraReports.UI.XRLabel lblBilgiler;
    }
}
