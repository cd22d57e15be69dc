namespace VALSAVIO.MalSevkiyatYonetimi
{
    partial class rptTelritroSiparisFisi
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
            this.TopMargin = new DevExpress.XtraReports.UI.TopMarginBand();
            this.ReportHeader = new DevExpress.XtraReports.UI.ReportHeaderBand();
            this.lblFirma = new DevExpress.XtraReports.UI.XRLabel();
            this.lblBaslik = new DevExpress.XtraReports.UI.XRLabel();
            this.lblFisNoBaslik = new DevExpress.XtraReports.UI.XRLabel();
            this.lblFisNo = new DevExpress.XtraReports.UI.XRLabel();
            this.lblTarihBaslik = new DevExpress.XtraReports.UI.XRLabel();
            this.lblTarih = new DevExpress.XtraReports.UI.XRLabel();
            this.lblMusteriBaslik = new DevExpress.XtraReports.UI.XRLabel();
            this.lblMusteri = new DevExpress.XtraReports.UI.XRLabel();
            this.lblTelefonBaslik = new DevExpress.XtraReports.UI.XRLabel();
            this.lblTelefon = new DevExpress.XtraReports.UI.XRLabel();
            this.lblAdresBaslik = new DevExpress.XtraReports.UI.XRLabel();
            this.lblAdres = new DevExpress.XtraReports.UI.XRLabel();
            this.lblSatisSorumlusuBaslik = new DevExpress.XtraReports.UI.XRLabel();
            this.lblSatisSorumlusu = new DevExpress.XtraReports.UI.XRLabel();
            this.lblGonderiTarihiBaslik = new DevExpress.XtraReports.UI.XRLabel();
            this.lblGonderiTarihi = new DevExpress.XtraReports.UI.XRLabel();
            this.lblPersonelMesajiBaslik = new DevExpress.XtraReports.UI.XRLabel();
            this.lblPersonelMesaji = new DevExpress.XtraReports.UI.XRLabel();
            this.PageHeader = new DevExpress.XtraReports.UI.PageHeaderBand();
            this.lblSatirBaslik = new DevExpress.XtraReports.UI.XRLabel();
            this.lblStokKoduBaslik = new DevExpress.XtraReports.UI.XRLabel();
            this.lblKaliteBaslik = new DevExpress.XtraReports.UI.XRLabel();
            this.lblYuzeyBaslik = new DevExpress.XtraReports.UI.XRLabel();
            this.lblKaynakBaslik = new DevExpress.XtraReports.UI.XRLabel();
            this.lblCapKalinlikBaslik = new DevExpress.XtraReports.UI.XRLabel();
            this.lblEnEtBaslik = new DevExpress.XtraReports.UI.XRLabel();
            this.lblBoyBaslik = new DevExpress.XtraReports.UI.XRLabel();
            this.lblAdetBaslik = new DevExpress.XtraReports.UI.XRLabel();
            this.lblMiktarBaslik = new DevExpress.XtraReports.UI.XRLabel();
            this.lblTedarikciBaslik = new DevExpress.XtraReports.UI.XRLabel();
            this.lblLotNoBaslik = new DevExpress.XtraReports.UI.XRLabel();
            this.lblKalanBaslik = new DevExpress.XtraReports.UI.XRLabel();
            this.lblNotAciklamaBaslik = new DevExpress.XtraReports.UI.XRLabel();
            this.Detail = new DevExpress.XtraReports.UI.DetailBand();
            this.lblSatir = new DevExpress.XtraReports.UI.XRLabel();
            this.lblStokKodu = new DevExpress.XtraReports.UI.XRLabel();
            this.lblKalite = new DevExpress.XtraReports.UI.XRLabel();
            this.lblYuzey = new DevExpress.XtraReports.UI.XRLabel();
            this.lblKaynak = new DevExpress.XtraReports.UI.XRLabel();
            this.lblCapKalinlik = new DevExpress.XtraReports.UI.XRLabel();
            this.lblEnEt = new DevExpress.XtraReports.UI.XRLabel();
            this.lblBoy = new DevExpress.XtraReports.UI.XRLabel();
            this.lblAdet = new DevExpress.XtraReports.UI.XRLabel();
            this.lblMiktar = new DevExpress.XtraReports.UI.XRLabel();
            this.lblTedarikci = new DevExpress.XtraReports.UI.XRLabel();
            this.lblLotNo = new DevExpress.XtraReports.UI.XRLabel();
            this.lblKalan = new DevExpress.XtraReports.UI.XRLabel();
            this.lblNotAciklama = new DevExpress.XtraReports.UI.XRLabel();
            this.ReportFooter = new DevExpress.XtraReports.UI.ReportFooterBand();
            this.lblDepocuBaslik = new DevExpress.XtraReports.UI.XRLabel();
            this.lblDepocu = new DevExpress.XtraReports.UI.XRLabel();
            this.BottomMargin = new DevExpress.XtraReports.UI.BottomMarginBand();
            this.dtsSiparisBasimi1 = new VALSAVIO.MalSevkiyatYonetimi.dtsSiparisBasimi();
            ((System.ComponentModel.ISupportInitialize)(this.dtsSiparisBasimi1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // TopMargin
            // 
            this.TopMargin.Dpi = 254F;
            this.TopMargin.HeightF = 100F;
            this.TopMargin.Name = "TopMargin";
            this.TopMargin.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 254F);
            this.TopMargin.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // ReportHeader
            // 
            this.ReportHeader.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.lblFirma,
            this.lblBaslik,
            this.lblFisNoBaslik,
            this.lblFisNo,
            this.lblTarihBaslik,
            this.lblTarih,
            this.lblMusteriBaslik,
            this.lblMusteri,
            this.lblTelefonBaslik,
            this.lblTelefon,
            this.lblAdresBaslik,
            this.lblAdres,
            this.lblSatisSorumlusuBaslik,
            this.lblSatisSorumlusu,
            this.lblGonderiTarihiBaslik,
            this.lblGonderiTarihi,
            this.lblPersonelMesajiBaslik,
            this.lblPersonelMesaji});
            this.ReportHeader.Dpi = 254F;
            this.ReportHeader.HeightF = 530F;
            this.ReportHeader.Name = "ReportHeader";
            this.ReportHeader.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 254F);
            this.ReportHeader.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // lblFirma
            // 
            this.lblFirma.Dpi = 254F;
            this.lblFirma.Font = new System.Drawing.Font("Calibri", 18F, System.Drawing.FontStyle.Bold);
            this.lblFirma.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            this.lblFirma.Name = "lblFirma";
            this.lblFirma.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.lblFirma.SizeF = new System.Drawing.SizeF(950F, 90F);
            this.lblFirma.Text = "TELRİTRO";
            this.lblFirma.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // lblBaslik
            // 
            this.lblBaslik.Dpi = 254F;
            this.lblBaslik.Font = new System.Drawing.Font("Calibri", 16F, System.Drawing.FontStyle.Bold);
            this.lblBaslik.LocationFloat = new DevExpress.Utils.PointFloat(950F, 0F);
            this.lblBaslik.Name = "lblBaslik";
            this.lblBaslik.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.lblBaslik.SizeF = new System.Drawing.SizeF(950F, 90F);
            this.lblBaslik.Text = "SİPARİŞ FİŞİ";
            this.lblBaslik.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            // 
            // lblFisNoBaslik
            // 
            this.lblFisNoBaslik.Dpi = 254F;
            this.lblFisNoBaslik.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Bold);
            this.lblFisNoBaslik.LocationFloat = new DevExpress.Utils.PointFloat(0F, 130F);
            this.lblFisNoBaslik.Name = "lblFisNoBaslik";
            this.lblFisNoBaslik.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.lblFisNoBaslik.SizeF = new System.Drawing.SizeF(300F, 60F);
            this.lblFisNoBaslik.Text = "SİPARİŞ NO :";
            this.lblFisNoBaslik.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // lblFisNo
            // 
            this.lblFisNo.DataBindings.Add("Text", null, "dtSiparis.FisNo");
            this.lblFisNo.Dpi = 254F;
            this.lblFisNo.Font = new System.Drawing.Font("Calibri", 9F);
            this.lblFisNo.LocationFloat = new DevExpress.Utils.PointFloat(300F, 130F);
            this.lblFisNo.Name = "lblFisNo";
            this.lblFisNo.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.lblFisNo.SizeF = new System.Drawing.SizeF(650F, 60F);
            this.lblFisNo.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // lblTarihBaslik
            // 
            this.lblTarihBaslik.Dpi = 254F;
            this.lblTarihBaslik.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Bold);
            this.lblTarihBaslik.LocationFloat = new DevExpress.Utils.PointFloat(0F, 190F);
            this.lblTarihBaslik.Name = "lblTarihBaslik";
            this.lblTarihBaslik.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.lblTarihBaslik.SizeF = new System.Drawing.SizeF(300F, 60F);
            this.lblTarihBaslik.Text = "TARİH :";
            this.lblTarihBaslik.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // lblTarih
            // 
            this.lblTarih.DataBindings.Add("Text", null, "dtSiparis.Tarih", "{0:dd.MM.yyyy}");
            this.lblTarih.Dpi = 254F;
            this.lblTarih.Font = new System.Drawing.Font("Calibri", 9F);
            this.lblTarih.LocationFloat = new DevExpress.Utils.PointFloat(300F, 190F);
            this.lblTarih.Name = "lblTarih";
            this.lblTarih.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.lblTarih.SizeF = new System.Drawing.SizeF(650F, 60F);
            this.lblTarih.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // lblMusteriBaslik
            // 
            this.lblMusteriBaslik.Dpi = 254F;
            this.lblMusteriBaslik.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Bold);
            this.lblMusteriBaslik.LocationFloat = new DevExpress.Utils.PointFloat(0F, 250F);
            this.lblMusteriBaslik.Name = "lblMusteriBaslik";
            this.lblMusteriBaslik.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.lblMusteriBaslik.SizeF = new System.Drawing.SizeF(300F, 60F);
            this.lblMusteriBaslik.Text = "MÜŞTERİ :";
            this.lblMusteriBaslik.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // lblMusteri
            // 
            this.lblMusteri.DataBindings.Add("Text", null, "dtSiparis.Musteri");
            this.lblMusteri.Dpi = 254F;
            this.lblMusteri.Font = new System.Drawing.Font("Calibri", 9F);
            this.lblMusteri.LocationFloat = new DevExpress.Utils.PointFloat(300F, 250F);
            this.lblMusteri.Name = "lblMusteri";
            this.lblMusteri.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.lblMusteri.SizeF = new System.Drawing.SizeF(650F, 60F);
            this.lblMusteri.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // lblTelefonBaslik
            // 
            this.lblTelefonBaslik.Dpi = 254F;
            this.lblTelefonBaslik.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Bold);
            this.lblTelefonBaslik.LocationFloat = new DevExpress.Utils.PointFloat(0F, 310F);
            this.lblTelefonBaslik.Name = "lblTelefonBaslik";
            this.lblTelefonBaslik.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.lblTelefonBaslik.SizeF = new System.Drawing.SizeF(300F, 60F);
            this.lblTelefonBaslik.Text = "TELEFON :";
            this.lblTelefonBaslik.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // lblTelefon
            // 
            this.lblTelefon.DataBindings.Add("Text", null, "dtSiparis.Telefon");
            this.lblTelefon.Dpi = 254F;
            this.lblTelefon.Font = new System.Drawing.Font("Calibri", 9F);
            this.lblTelefon.LocationFloat = new DevExpress.Utils.PointFloat(300F, 310F);
            this.lblTelefon.Name = "lblTelefon";
            this.lblTelefon.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.lblTelefon.SizeF = new System.Drawing.SizeF(650F, 60F);
            this.lblTelefon.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // lblAdresBaslik
            // 
            this.lblAdresBaslik.Dpi = 254F;
            this.lblAdresBaslik.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Bold);
            this.lblAdresBaslik.LocationFloat = new DevExpress.Utils.PointFloat(0F, 370F);
            this.lblAdresBaslik.Name = "lblAdresBaslik";
            this.lblAdresBaslik.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.lblAdresBaslik.SizeF = new System.Drawing.SizeF(300F, 120F);
            this.lblAdresBaslik.Text = "ADRES :";
            this.lblAdresBaslik.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // lblAdres
            // 
            this.lblAdres.DataBindings.Add("Text", null, "dtSiparis.Adres");
            this.lblAdres.Dpi = 254F;
            this.lblAdres.Font = new System.Drawing.Font("Calibri", 9F);
            this.lblAdres.LocationFloat = new DevExpress.Utils.PointFloat(300F, 370F);
            this.lblAdres.Multiline = true;
            this.lblAdres.Name = "lblAdres";
            this.lblAdres.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.lblAdres.SizeF = new System.Drawing.SizeF(650F, 120F);
            this.lblAdres.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // lblSatisSorumlusuBaslik
            // 
            this.lblSatisSorumlusuBaslik.Dpi = 254F;
            this.lblSatisSorumlusuBaslik.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Bold);
            this.lblSatisSorumlusuBaslik.LocationFloat = new DevExpress.Utils.PointFloat(1000F, 130F);
            this.lblSatisSorumlusuBaslik.Name = "lblSatisSorumlusuBaslik";
            this.lblSatisSorumlusuBaslik.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.lblSatisSorumlusuBaslik.SizeF = new System.Drawing.SizeF(330F, 60F);
            this.lblSatisSorumlusuBaslik.Text = "SATIŞ SORUMLUSU :";
            this.lblSatisSorumlusuBaslik.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // lblSatisSorumlusu
            // 
            this.lblSatisSorumlusu.DataBindings.Add("Text", null, "dtSiparis.SatisSorumlusu");
            this.lblSatisSorumlusu.Dpi = 254F;
            this.lblSatisSorumlusu.Font = new System.Drawing.Font("Calibri", 9F);
            this.lblSatisSorumlusu.LocationFloat = new DevExpress.Utils.PointFloat(1330F, 130F);
            this.lblSatisSorumlusu.Name = "lblSatisSorumlusu";
            this.lblSatisSorumlusu.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.lblSatisSorumlusu.SizeF = new System.Drawing.SizeF(570F, 60F);
            this.lblSatisSorumlusu.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // lblGonderiTarihiBaslik
            // 
            this.lblGonderiTarihiBaslik.Dpi = 254F;
            this.lblGonderiTarihiBaslik.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Bold);
            this.lblGonderiTarihiBaslik.LocationFloat = new DevExpress.Utils.PointFloat(1000F, 190F);
            this.lblGonderiTarihiBaslik.Name = "lblGonderiTarihiBaslik";
            this.lblGonderiTarihiBaslik.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.lblGonderiTarihiBaslik.SizeF = new System.Drawing.SizeF(330F, 60F);
            this.lblGonderiTarihiBaslik.Text = "BASKI TARİHİ :";
            this.lblGonderiTarihiBaslik.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // lblGonderiTarihi
            // 
            this.lblGonderiTarihi.DataBindings.Add("Text", null, "dtSiparis.GonderiTarihi", "{0:dd.MM.yyyy HH:mm}");
            this.lblGonderiTarihi.Dpi = 254F;
            this.lblGonderiTarihi.Font = new System.Drawing.Font("Calibri", 9F);
            this.lblGonderiTarihi.LocationFloat = new DevExpress.Utils.PointFloat(1330F, 190F);
            this.lblGonderiTarihi.Name = "lblGonderiTarihi";
            this.lblGonderiTarihi.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.lblGonderiTarihi.SizeF = new System.Drawing.SizeF(570F, 60F);
            this.lblGonderiTarihi.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // lblPersonelMesajiBaslik
            // 
            this.lblPersonelMesajiBaslik.Dpi = 254F;
            this.lblPersonelMesajiBaslik.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Bold);
            this.lblPersonelMesajiBaslik.LocationFloat = new DevExpress.Utils.PointFloat(1000F, 250F);
            this.lblPersonelMesajiBaslik.Name = "lblPersonelMesajiBaslik";
            this.lblPersonelMesajiBaslik.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.lblPersonelMesajiBaslik.SizeF = new System.Drawing.SizeF(330F, 240F);
            this.lblPersonelMesajiBaslik.Text = "PERSONEL MESAJI :";
            this.lblPersonelMesajiBaslik.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // lblPersonelMesaji
            // 
            this.lblPersonelMesaji.DataBindings.Add("Text", null, "dtSiparis.PersonelMesaji");
            this.lblPersonelMesaji.Dpi = 254F;
            this.lblPersonelMesaji.Font = new System.Drawing.Font("Calibri", 9F);
            this.lblPersonelMesaji.LocationFloat = new DevExpress.Utils.PointFloat(1330F, 250F);
            this.lblPersonelMesaji.Multiline = true;
            this.lblPersonelMesaji.Name = "lblPersonelMesaji";
            this.lblPersonelMesaji.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.lblPersonelMesaji.SizeF = new System.Drawing.SizeF(570F, 240F);
            this.lblPersonelMesaji.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // PageHeader
            // 
            this.PageHeader.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.lblSatirBaslik,
            this.lblStokKoduBaslik,
            this.lblKaliteBaslik,
            this.lblYuzeyBaslik,
            this.lblKaynakBaslik,
            this.lblCapKalinlikBaslik,
            this.lblEnEtBaslik,
            this.lblBoyBaslik,
            this.lblAdetBaslik,
            this.lblMiktarBaslik,
            this.lblTedarikciBaslik,
            this.lblLotNoBaslik,
            this.lblKalanBaslik,
            this.lblNotAciklamaBaslik});
            this.PageHeader.Dpi = 254F;
            this.PageHeader.HeightF = 70F;
            this.PageHeader.Name = "PageHeader";
            this.PageHeader.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 254F);
            this.PageHeader.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // lblSatirBaslik
            // 
            this.lblSatirBaslik.Borders = DevExpress.XtraPrinting.BorderSide.All;
            this.lblSatirBaslik.Dpi = 254F;
            this.lblSatirBaslik.Font = new System.Drawing.Font("Calibri", 8F, System.Drawing.FontStyle.Bold);
            this.lblSatirBaslik.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            this.lblSatirBaslik.Multiline = true;
            this.lblSatirBaslik.Name = "lblSatirBaslik";
            this.lblSatirBaslik.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.lblSatirBaslik.SizeF = new System.Drawing.SizeF(70F, 70F);
            this.lblSatirBaslik.Text = "SIRA";
            this.lblSatirBaslik.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            // 
            // lblStokKoduBaslik
            // 
            this.lblStokKoduBaslik.Borders = DevExpress.XtraPrinting.BorderSide.All;
            this.lblStokKoduBaslik.Dpi = 254F;
            this.lblStokKoduBaslik.Font = new System.Drawing.Font("Calibri", 8F, System.Drawing.FontStyle.Bold);
            this.lblStokKoduBaslik.LocationFloat = new DevExpress.Utils.PointFloat(70F, 0F);
            this.lblStokKoduBaslik.Multiline = true;
            this.lblStokKoduBaslik.Name = "lblStokKoduBaslik";
            this.lblStokKoduBaslik.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.lblStokKoduBaslik.SizeF = new System.Drawing.SizeF(160F, 70F);
            this.lblStokKoduBaslik.Text = "ŞEKİL";
            this.lblStokKoduBaslik.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            // 
            // lblKaliteBaslik
            // 
            this.lblKaliteBaslik.Borders = DevExpress.XtraPrinting.BorderSide.All;
            this.lblKaliteBaslik.Dpi = 254F;
            this.lblKaliteBaslik.Font = new System.Drawing.Font("Calibri", 8F, System.Drawing.FontStyle.Bold);
            this.lblKaliteBaslik.LocationFloat = new DevExpress.Utils.PointFloat(230F, 0F);
            this.lblKaliteBaslik.Multiline = true;
            this.lblKaliteBaslik.Name = "lblKaliteBaslik";
            this.lblKaliteBaslik.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.lblKaliteBaslik.SizeF = new System.Drawing.SizeF(150F, 70F);
            this.lblKaliteBaslik.Text = "KALİTE";
            this.lblKaliteBaslik.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            // 
            // lblYuzeyBaslik
            // 
            this.lblYuzeyBaslik.Borders = DevExpress.XtraPrinting.BorderSide.All;
            this.lblYuzeyBaslik.Dpi = 254F;
            this.lblYuzeyBaslik.Font = new System.Drawing.Font("Calibri", 8F, System.Drawing.FontStyle.Bold);
            this.lblYuzeyBaslik.LocationFloat = new DevExpress.Utils.PointFloat(380F, 0F);
            this.lblYuzeyBaslik.Multiline = true;
            this.lblYuzeyBaslik.Name = "lblYuzeyBaslik";
            this.lblYuzeyBaslik.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.lblYuzeyBaslik.SizeF = new System.Drawing.SizeF(185F, 70F);
            this.lblYuzeyBaslik.Text = "YÜZEY";
            this.lblYuzeyBaslik.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            // 
            // lblKaynakBaslik
            // 
            this.lblKaynakBaslik.Borders = DevExpress.XtraPrinting.BorderSide.All;
            this.lblKaynakBaslik.Dpi = 254F;
            this.lblKaynakBaslik.Font = new System.Drawing.Font("Calibri", 8F, System.Drawing.FontStyle.Bold);
            this.lblKaynakBaslik.LocationFloat = new DevExpress.Utils.PointFloat(565F, 0F);
            this.lblKaynakBaslik.Multiline = true;
            this.lblKaynakBaslik.Name = "lblKaynakBaslik";
            this.lblKaynakBaslik.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.lblKaynakBaslik.SizeF = new System.Drawing.SizeF(120F, 70F);
            this.lblKaynakBaslik.Text = "MENŞE";
            this.lblKaynakBaslik.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            // 
            // lblCapKalinlikBaslik
            // 
            this.lblCapKalinlikBaslik.Borders = DevExpress.XtraPrinting.BorderSide.All;
            this.lblCapKalinlikBaslik.Dpi = 254F;
            this.lblCapKalinlikBaslik.Font = new System.Drawing.Font("Calibri", 8F, System.Drawing.FontStyle.Bold);
            this.lblCapKalinlikBaslik.LocationFloat = new DevExpress.Utils.PointFloat(685F, 0F);
            this.lblCapKalinlikBaslik.Multiline = true;
            this.lblCapKalinlikBaslik.Name = "lblCapKalinlikBaslik";
            this.lblCapKalinlikBaslik.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.lblCapKalinlikBaslik.SizeF = new System.Drawing.SizeF(105F, 70F);
            this.lblCapKalinlikBaslik.Text = "ÇAP / KAL.";
            this.lblCapKalinlikBaslik.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            // 
            // lblEnEtBaslik
            // 
            this.lblEnEtBaslik.Borders = DevExpress.XtraPrinting.BorderSide.All;
            this.lblEnEtBaslik.Dpi = 254F;
            this.lblEnEtBaslik.Font = new System.Drawing.Font("Calibri", 8F, System.Drawing.FontStyle.Bold);
            this.lblEnEtBaslik.LocationFloat = new DevExpress.Utils.PointFloat(790F, 0F);
            this.lblEnEtBaslik.Multiline = true;
            this.lblEnEtBaslik.Name = "lblEnEtBaslik";
            this.lblEnEtBaslik.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.lblEnEtBaslik.SizeF = new System.Drawing.SizeF(105F, 70F);
            this.lblEnEtBaslik.Text = "EN / ET";
            this.lblEnEtBaslik.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            // 
            // lblBoyBaslik
            // 
            this.lblBoyBaslik.Borders = DevExpress.XtraPrinting.BorderSide.All;
            this.lblBoyBaslik.Dpi = 254F;
            this.lblBoyBaslik.Font = new System.Drawing.Font("Calibri", 8F, System.Drawing.FontStyle.Bold);
            this.lblBoyBaslik.LocationFloat = new DevExpress.Utils.PointFloat(895F, 0F);
            this.lblBoyBaslik.Multiline = true;
            this.lblBoyBaslik.Name = "lblBoyBaslik";
            this.lblBoyBaslik.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.lblBoyBaslik.SizeF = new System.Drawing.SizeF(105F, 70F);
            this.lblBoyBaslik.Text = "BOY";
            this.lblBoyBaslik.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            // 
            // lblAdetBaslik
            // 
            this.lblAdetBaslik.Borders = DevExpress.XtraPrinting.BorderSide.All;
            this.lblAdetBaslik.Dpi = 254F;
            this.lblAdetBaslik.Font = new System.Drawing.Font("Calibri", 8F, System.Drawing.FontStyle.Bold);
            this.lblAdetBaslik.LocationFloat = new DevExpress.Utils.PointFloat(1000F, 0F);
            this.lblAdetBaslik.Multiline = true;
            this.lblAdetBaslik.Name = "lblAdetBaslik";
            this.lblAdetBaslik.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.lblAdetBaslik.SizeF = new System.Drawing.SizeF(90F, 70F);
            this.lblAdetBaslik.Text = "ADET";
            this.lblAdetBaslik.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            // 
            // lblMiktarBaslik
            // 
            this.lblMiktarBaslik.Borders = DevExpress.XtraPrinting.BorderSide.All;
            this.lblMiktarBaslik.Dpi = 254F;
            this.lblMiktarBaslik.Font = new System.Drawing.Font("Calibri", 8F, System.Drawing.FontStyle.Bold);
            this.lblMiktarBaslik.LocationFloat = new DevExpress.Utils.PointFloat(1090F, 0F);
            this.lblMiktarBaslik.Multiline = true;
            this.lblMiktarBaslik.Name = "lblMiktarBaslik";
            this.lblMiktarBaslik.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.lblMiktarBaslik.SizeF = new System.Drawing.SizeF(150F, 70F);
            this.lblMiktarBaslik.Text = "KG";
            this.lblMiktarBaslik.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            // 
            // lblTedarikciBaslik
            // 
            this.lblTedarikciBaslik.Borders = DevExpress.XtraPrinting.BorderSide.All;
            this.lblTedarikciBaslik.Dpi = 254F;
            this.lblTedarikciBaslik.Font = new System.Drawing.Font("Calibri", 8F, System.Drawing.FontStyle.Bold);
            this.lblTedarikciBaslik.LocationFloat = new DevExpress.Utils.PointFloat(1240F, 0F);
            this.lblTedarikciBaslik.Multiline = true;
            this.lblTedarikciBaslik.Name = "lblTedarikciBaslik";
            this.lblTedarikciBaslik.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.lblTedarikciBaslik.SizeF = new System.Drawing.SizeF(170F, 70F);
            this.lblTedarikciBaslik.Text = "TEDARİKÇİ";
            this.lblTedarikciBaslik.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            // 
            // lblLotNoBaslik
            // 
            this.lblLotNoBaslik.Borders = DevExpress.XtraPrinting.BorderSide.All;
            this.lblLotNoBaslik.Dpi = 254F;
            this.lblLotNoBaslik.Font = new System.Drawing.Font("Calibri", 8F, System.Drawing.FontStyle.Bold);
            this.lblLotNoBaslik.LocationFloat = new DevExpress.Utils.PointFloat(1410F, 0F);
            this.lblLotNoBaslik.Multiline = true;
            this.lblLotNoBaslik.Name = "lblLotNoBaslik";
            this.lblLotNoBaslik.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.lblLotNoBaslik.SizeF = new System.Drawing.SizeF(200F, 70F);
            this.lblLotNoBaslik.Text = "LOT NO";
            this.lblLotNoBaslik.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            // 
            // lblKalanBaslik
            // 
            this.lblKalanBaslik.Borders = DevExpress.XtraPrinting.BorderSide.All;
            this.lblKalanBaslik.Dpi = 254F;
            this.lblKalanBaslik.Font = new System.Drawing.Font("Calibri", 8F, System.Drawing.FontStyle.Bold);
            this.lblKalanBaslik.LocationFloat = new DevExpress.Utils.PointFloat(1610F, 0F);
            this.lblKalanBaslik.Multiline = true;
            this.lblKalanBaslik.Name = "lblKalanBaslik";
            this.lblKalanBaslik.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.lblKalanBaslik.SizeF = new System.Drawing.SizeF(160F, 70F);
            this.lblKalanBaslik.Text = "KALAN BOY";
            this.lblKalanBaslik.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            // 
            // lblNotAciklamaBaslik
            // 
            this.lblNotAciklamaBaslik.Borders = DevExpress.XtraPrinting.BorderSide.All;
            this.lblNotAciklamaBaslik.Dpi = 254F;
            this.lblNotAciklamaBaslik.Font = new System.Drawing.Font("Calibri", 8F, System.Drawing.FontStyle.Bold);
            this.lblNotAciklamaBaslik.LocationFloat = new DevExpress.Utils.PointFloat(1770F, 0F);
            this.lblNotAciklamaBaslik.Multiline = true;
            this.lblNotAciklamaBaslik.Name = "lblNotAciklamaBaslik";
            this.lblNotAciklamaBaslik.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.lblNotAciklamaBaslik.SizeF = new System.Drawing.SizeF(130F, 70F);
            this.lblNotAciklamaBaslik.Text = "NOT";
            this.lblNotAciklamaBaslik.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            // 
            // Detail
            // 
            this.Detail.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.lblSatir,
            this.lblStokKodu,
            this.lblKalite,
            this.lblYuzey,
            this.lblKaynak,
            this.lblCapKalinlik,
            this.lblEnEt,
            this.lblBoy,
            this.lblAdet,
            this.lblMiktar,
            this.lblTedarikci,
            this.lblLotNo,
            this.lblKalan,
            this.lblNotAciklama});
            this.Detail.Dpi = 254F;
            this.Detail.HeightF = 50F;
            this.Detail.Name = "Detail";
            this.Detail.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 254F);
            this.Detail.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // lblSatir
            // 
            this.lblSatir.Borders = DevExpress.XtraPrinting.BorderSide.All;
            this.lblSatir.DataBindings.Add("Text", null, "dtSatir.Satir");
            this.lblSatir.Dpi = 254F;
            this.lblSatir.Font = new System.Drawing.Font("Calibri", 8F);
            this.lblSatir.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            this.lblSatir.Name = "lblSatir";
            this.lblSatir.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.lblSatir.SizeF = new System.Drawing.SizeF(70F, 50F);
            this.lblSatir.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            // 
            // lblStokKodu
            // 
            this.lblStokKodu.Borders = DevExpress.XtraPrinting.BorderSide.All;
            this.lblStokKodu.DataBindings.Add("Text", null, "dtSatir.StokKodu");
            this.lblStokKodu.Dpi = 254F;
            this.lblStokKodu.Font = new System.Drawing.Font("Calibri", 8F);
            this.lblStokKodu.LocationFloat = new DevExpress.Utils.PointFloat(70F, 0F);
            this.lblStokKodu.Name = "lblStokKodu";
            this.lblStokKodu.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.lblStokKodu.SizeF = new System.Drawing.SizeF(160F, 50F);
            this.lblStokKodu.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // lblKalite
            // 
            this.lblKalite.Borders = DevExpress.XtraPrinting.BorderSide.All;
            this.lblKalite.DataBindings.Add("Text", null, "dtSatir.Kalite");
            this.lblKalite.Dpi = 254F;
            this.lblKalite.Font = new System.Drawing.Font("Calibri", 8F);
            this.lblKalite.LocationFloat = new DevExpress.Utils.PointFloat(230F, 0F);
            this.lblKalite.Name = "lblKalite";
            this.lblKalite.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.lblKalite.SizeF = new System.Drawing.SizeF(150F, 50F);
            this.lblKalite.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // lblYuzey
            // 
            this.lblYuzey.Borders = DevExpress.XtraPrinting.BorderSide.All;
            this.lblYuzey.DataBindings.Add("Text", null, "dtSatir.Yuzey");
            this.lblYuzey.Dpi = 254F;
            this.lblYuzey.Font = new System.Drawing.Font("Calibri", 8F);
            this.lblYuzey.LocationFloat = new DevExpress.Utils.PointFloat(380F, 0F);
            this.lblYuzey.Name = "lblYuzey";
            this.lblYuzey.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.lblYuzey.SizeF = new System.Drawing.SizeF(185F, 50F);
            this.lblYuzey.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // lblKaynak
            // 
            this.lblKaynak.Borders = DevExpress.XtraPrinting.BorderSide.All;
            this.lblKaynak.DataBindings.Add("Text", null, "dtSatir.Kaynak");
            this.lblKaynak.Dpi = 254F;
            this.lblKaynak.Font = new System.Drawing.Font("Calibri", 8F);
            this.lblKaynak.LocationFloat = new DevExpress.Utils.PointFloat(565F, 0F);
            this.lblKaynak.Name = "lblKaynak";
            this.lblKaynak.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.lblKaynak.SizeF = new System.Drawing.SizeF(120F, 50F);
            this.lblKaynak.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // lblCapKalinlik
            // 
            this.lblCapKalinlik.Borders = DevExpress.XtraPrinting.BorderSide.All;
            this.lblCapKalinlik.DataBindings.Add("Text", null, "dtSatir.CapKalinlik", "{0:#,##0.##}");
            this.lblCapKalinlik.Dpi = 254F;
            this.lblCapKalinlik.Font = new System.Drawing.Font("Calibri", 8F);
            this.lblCapKalinlik.LocationFloat = new DevExpress.Utils.PointFloat(685F, 0F);
            this.lblCapKalinlik.Name = "lblCapKalinlik";
            this.lblCapKalinlik.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.lblCapKalinlik.SizeF = new System.Drawing.SizeF(105F, 50F);
            this.lblCapKalinlik.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            // 
            // lblEnEt
            // 
            this.lblEnEt.Borders = DevExpress.XtraPrinting.BorderSide.All;
            this.lblEnEt.DataBindings.Add("Text", null, "dtSatir.EnEt", "{0:#,##0.##}");
            this.lblEnEt.Dpi = 254F;
            this.lblEnEt.Font = new System.Drawing.Font("Calibri", 8F);
            this.lblEnEt.LocationFloat = new DevExpress.Utils.PointFloat(790F, 0F);
            this.lblEnEt.Name = "lblEnEt";
            this.lblEnEt.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.lblEnEt.SizeF = new System.Drawing.SizeF(105F, 50F);
            this.lblEnEt.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            // 
            // lblBoy
            // 
            this.lblBoy.Borders = DevExpress.XtraPrinting.BorderSide.All;
            this.lblBoy.DataBindings.Add("Text", null, "dtSatir.Boy", "{0:#,##0.##}");
            this.lblBoy.Dpi = 254F;
            this.lblBoy.Font = new System.Drawing.Font("Calibri", 8F);
            this.lblBoy.LocationFloat = new DevExpress.Utils.PointFloat(895F, 0F);
            this.lblBoy.Name = "lblBoy";
            this.lblBoy.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.lblBoy.SizeF = new System.Drawing.SizeF(105F, 50F);
            this.lblBoy.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            // 
            // lblAdet
            // 
            this.lblAdet.Borders = DevExpress.XtraPrinting.BorderSide.All;
            this.lblAdet.DataBindings.Add("Text", null, "dtSatir.Adet", "{0:#,##0.##}");
            this.lblAdet.Dpi = 254F;
            this.lblAdet.Font = new System.Drawing.Font("Calibri", 8F);
            this.lblAdet.LocationFloat = new DevExpress.Utils.PointFloat(1000F, 0F);
            this.lblAdet.Name = "lblAdet";
            this.lblAdet.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.lblAdet.SizeF = new System.Drawing.SizeF(90F, 50F);
            this.lblAdet.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            // 
            // lblMiktar
            // 
            this.lblMiktar.Borders = DevExpress.XtraPrinting.BorderSide.All;
            this.lblMiktar.DataBindings.Add("Text", null, "dtSatir.Miktar", "{0:N2}");
            this.lblMiktar.Dpi = 254F;
            this.lblMiktar.Font = new System.Drawing.Font("Calibri", 8F);
            this.lblMiktar.LocationFloat = new DevExpress.Utils.PointFloat(1090F, 0F);
            this.lblMiktar.Name = "lblMiktar";
            this.lblMiktar.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.lblMiktar.SizeF = new System.Drawing.SizeF(150F, 50F);
            this.lblMiktar.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            // 
            // lblTedarikci
            // 
            this.lblTedarikci.Borders = DevExpress.XtraPrinting.BorderSide.All;
            this.lblTedarikci.DataBindings.Add("Text", null, "dtSatir.Tedarikci");
            this.lblTedarikci.Dpi = 254F;
            this.lblTedarikci.Font = new System.Drawing.Font("Calibri", 8F);
            this.lblTedarikci.LocationFloat = new DevExpress.Utils.PointFloat(1240F, 0F);
            this.lblTedarikci.Name = "lblTedarikci";
            this.lblTedarikci.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.lblTedarikci.SizeF = new System.Drawing.SizeF(170F, 50F);
            this.lblTedarikci.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // lblLotNo
            // 
            this.lblLotNo.Borders = DevExpress.XtraPrinting.BorderSide.All;
            this.lblLotNo.DataBindings.Add("Text", null, "dtSatir.LotNo");
            this.lblLotNo.Dpi = 254F;
            this.lblLotNo.Font = new System.Drawing.Font("Calibri", 8F);
            this.lblLotNo.LocationFloat = new DevExpress.Utils.PointFloat(1410F, 0F);
            this.lblLotNo.Name = "lblLotNo";
            this.lblLotNo.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.lblLotNo.SizeF = new System.Drawing.SizeF(200F, 50F);
            this.lblLotNo.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // lblKalan
            // 
            this.lblKalan.Borders = DevExpress.XtraPrinting.BorderSide.All;
            this.lblKalan.DataBindings.Add("Text", null, "dtSatir.Kalan", "{0:#,##0.##}");
            this.lblKalan.Dpi = 254F;
            this.lblKalan.Font = new System.Drawing.Font("Calibri", 8F);
            this.lblKalan.LocationFloat = new DevExpress.Utils.PointFloat(1610F, 0F);
            this.lblKalan.Name = "lblKalan";
            this.lblKalan.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.lblKalan.SizeF = new System.Drawing.SizeF(160F, 50F);
            this.lblKalan.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            // 
            // lblNotAciklama
            // 
            this.lblNotAciklama.Borders = DevExpress.XtraPrinting.BorderSide.All;
            this.lblNotAciklama.DataBindings.Add("Text", null, "dtSatir.NotAciklama", "{0:#.##}");
            this.lblNotAciklama.Dpi = 254F;
            this.lblNotAciklama.Font = new System.Drawing.Font("Calibri", 8F);
            this.lblNotAciklama.LocationFloat = new DevExpress.Utils.PointFloat(1770F, 0F);
            this.lblNotAciklama.Name = "lblNotAciklama";
            this.lblNotAciklama.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.lblNotAciklama.SizeF = new System.Drawing.SizeF(130F, 50F);
            this.lblNotAciklama.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            // 
            // ReportFooter
            // 
            this.ReportFooter.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.lblDepocuBaslik,
            this.lblDepocu});
            this.ReportFooter.Dpi = 254F;
            this.ReportFooter.HeightF = 140F;
            this.ReportFooter.Name = "ReportFooter";
            this.ReportFooter.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 254F);
            this.ReportFooter.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // lblDepocuBaslik
            // 
            this.lblDepocuBaslik.Dpi = 254F;
            this.lblDepocuBaslik.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Bold);
            this.lblDepocuBaslik.LocationFloat = new DevExpress.Utils.PointFloat(0F, 40F);
            this.lblDepocuBaslik.Name = "lblDepocuBaslik";
            this.lblDepocuBaslik.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.lblDepocuBaslik.SizeF = new System.Drawing.SizeF(300F, 60F);
            this.lblDepocuBaslik.Text = "DEPOCU :";
            this.lblDepocuBaslik.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // lblDepocu
            // 
            this.lblDepocu.Dpi = 254F;
            this.lblDepocu.Font = new System.Drawing.Font("Calibri", 9F);
            this.lblDepocu.LocationFloat = new DevExpress.Utils.PointFloat(300F, 40F);
            this.lblDepocu.Name = "lblDepocu";
            this.lblDepocu.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.lblDepocu.SizeF = new System.Drawing.SizeF(650F, 60F);
            this.lblDepocu.Text = "";
            this.lblDepocu.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // BottomMargin
            // 
            this.BottomMargin.Dpi = 254F;
            this.BottomMargin.HeightF = 100F;
            this.BottomMargin.Name = "BottomMargin";
            this.BottomMargin.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 254F);
            this.BottomMargin.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // dtsSiparisBasimi1
            // 
            this.dtsSiparisBasimi1.DataSetName = "dtsSiparisBasimi";
            // 
            // rptTelritroSiparisFisi
            // 
            this.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.TopMargin,
            this.ReportHeader,
            this.PageHeader,
            this.Detail,
            this.ReportFooter,
            this.BottomMargin});
            this.DataMember = "dtSatir";
            this.DataSource = this.dtsSiparisBasimi1;
            this.Dpi = 254F;
            this.Margins = new System.Drawing.Printing.Margins(100, 100, 100, 100);
            this.PaperKind = System.Drawing.Printing.PaperKind.A4;
            this.ReportUnit = DevExpress.XtraReports.UI.ReportUnit.TenthsOfAMillimeter;
            this.SnapGridSize = 25F;
            this.Version = "15.2";
            ((System.ComponentModel.ISupportInitialize)(this.dtsSiparisBasimi1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();

        }

        #endregion

        private DevExpress.XtraReports.UI.TopMarginBand TopMargin;
        private DevExpress.XtraReports.UI.ReportHeaderBand ReportHeader;
        private DevExpress.XtraReports.UI.PageHeaderBand PageHeader;
        private DevExpress.XtraReports.UI.DetailBand Detail;
        private DevExpress.XtraReports.UI.ReportFooterBand ReportFooter;
        private DevExpress.XtraReports.UI.BottomMarginBand BottomMargin;
        protected DevExpress.XtraReports.UI.XRLabel lblFirma;
        private DevExpress.XtraReports.UI.XRLabel lblBaslik;
        private DevExpress.XtraReports.UI.XRLabel lblFisNoBaslik;
        private DevExpress.XtraReports.UI.XRLabel lblFisNo;
        private DevExpress.XtraReports.UI.XRLabel lblTarihBaslik;
        private DevExpress.XtraReports.UI.XRLabel lblTarih;
        private DevExpress.XtraReports.UI.XRLabel lblMusteriBaslik;
        private DevExpress.XtraReports.UI.XRLabel lblMusteri;
        private DevExpress.XtraReports.UI.XRLabel lblTelefonBaslik;
        private DevExpress.XtraReports.UI.XRLabel lblTelefon;
        private DevExpress.XtraReports.UI.XRLabel lblAdresBaslik;
        private DevExpress.XtraReports.UI.XRLabel lblAdres;
        private DevExpress.XtraReports.UI.XRLabel lblSatisSorumlusuBaslik;
        private DevExpress.XtraReports.UI.XRLabel lblSatisSorumlusu;
        private DevExpress.XtraReports.UI.XRLabel lblGonderiTarihiBaslik;
        private DevExpress.XtraReports.UI.XRLabel lblGonderiTarihi;
        private DevExpress.XtraReports.UI.XRLabel lblPersonelMesajiBaslik;
        private DevExpress.XtraReports.UI.XRLabel lblPersonelMesaji;
        private DevExpress.XtraReports.UI.XRLabel lblSatirBaslik;
        private DevExpress.XtraReports.UI.XRLabel lblStokKoduBaslik;
        private DevExpress.XtraReports.UI.XRLabel lblKaliteBaslik;
        private DevExpress.XtraReports.UI.XRLabel lblYuzeyBaslik;
        private DevExpress.XtraReports.UI.XRLabel lblKaynakBaslik;
        private DevExpress.XtraReports.UI.XRLabel lblCapKalinlikBaslik;
        private DevExpress.XtraReports.UI.XRLabel lblEnEtBaslik;
        private DevExpress.XtraReports.UI.XRLabel lblBoyBaslik;
        private DevExpress.XtraReports.UI.XRLabel lblAdetBaslik;
        private DevExpress.XtraReports.UI.XRLabel lblMiktarBaslik;
        private DevExpress.XtraReports.UI.XRLabel lblTedarikciBaslik;
        private DevExpress.XtraReports.UI.XRLabel lblLotNoBaslik;
        protected DevExpress.XtraReports.UI.XRLabel lblKalanBaslik;
        private DevExpress.XtraReports.UI.XRLabel lblNotAciklamaBaslik;
        private DevExpress.XtraReports.UI.XRLabel lblSatir;
        private DevExpress.XtraReports.UI.XRLabel lblStokKodu;
        private DevExpress.XtraReports.UI.XRLabel lblKalite;
        private DevExpress.XtraReports.UI.XRLabel lblYuzey;
        private DevExpress.XtraReports.UI.XRLabel lblKaynak;
        private DevExpress.XtraReports.UI.XRLabel lblCapKalinlik;
        private DevExpress.XtraReports.UI.XRLabel lblEnEt;
        private DevExpress.XtraReports.UI.XRLabel lblBoy;
        private DevExpress.XtraReports.UI.XRLabel lblAdet;
        private DevExpress.XtraReports.UI.XRLabel lblMiktar;
        private DevExpress.XtraReports.UI.XRLabel lblTedarikci;
        private DevExpress.XtraReports.UI.XRLabel lblLotNo;
        private DevExpress.XtraReports.UI.XRLabel lblKalan;
        private DevExpress.XtraReports.UI.XRLabel lblNotAciklama;
        private DevExpress.XtraReports.UI.XRLabel lblDepocuBaslik;
        public DevExpress.XtraReports.UI.XRLabel lblDepocu;
        public VALSAVIO.MalSevkiyatYonetimi.dtsSiparisBasimi dtsSiparisBasimi1;
    }
}
