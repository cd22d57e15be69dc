using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using MyLibrary;
using MyConnect = MyLibrary.MyConnect;
using VALSAVIO.MalSevkiyatYonetimi;
using VALSAVIO.Properties;
using VALSAVIO.Wait;
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using VALSAVIO.Genel;
using DevExpress.XtraEditors.Repository;
using static VALSAVIO.Genel.clsGenel;
using DevExpress.XtraSplashScreen;
namespace VALSAVIO.MalSevkiyatYonetimi
{
    public class frmUrunSecimi : DevExpress.XtraEditors.XtraForm
    {
        private IContainer components;
        private SimpleButton btnKapat;
        private RepositoryItemComboBox repositoryItemComboBox1;
        private GridView gridView1;
        private GridControl gridControl1;
        private GroupControl groupControl2;

        public clsModel _satir { get; set; }
        public frmUrunSecimi()
        {
            InitializeComponent();

        }

        private void btnKapat_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void frmUrunSecimi_Load(object sender, EventArgs e)
        {
            SplashScreenManager.ShowForm(typeof(wtGenel)); SplashScreenManager.Default.SetWaitFormCaption("Lütfen Bekleyiniz.."); SplashScreenManager.Default.SetWaitFormDescription("Veriler Getiriliyor..");
            int grp = MyConnect.Instance.ExecuteScalar_Int(clsGenel.MyConnect, string.Format("SELECT UST_GRUP FROM LANRERO_{0}_MALZEME WHERE ID = {1}", User.firmaBilgileri.FirmaKodu, _satir.UrunID), CommandType.Text, 60, out MyConnect.Instance.exp);
            DataTable dt = MyConnect.Instance.ExecuteReader(clsGenel.MyConnect, string.Format("SELECT TM.ID, TM.ANABIRIM_ID, SEKIL.ACIKLAMA AS ŞEKİL, TM.YUZEY AS YÜZEY, TEDARIKCI.ACIKLAMA AS TEDARİKÇİ, MENSEI.ACIKLAMA AS MENŞE, TM.KALITE AS KALİTE, TM.CAP_KALINLIK AS [ÇAP / KALINLIK], TM.EN_ET AS [EN / ET], UM.MIKTAR AS MİKTAR, BR.KODU AS BİRİM FROM LANRERO_{0}_MALZEME AS TM LEFT OUTER JOIN LANRERO_{0}_MALZEME_BIRIMI AS BR ON TM.ANABIRIM_ID = BR.ID LEFT OUTER JOIN LANRERO_{0}_KATEGORI AS TEDARIKCI ON TM.TEDARIKCI_ID = TEDARIKCI.ID LEFT OUTER JOIN LANRERO_{0}_KATEGORI AS MENSEI ON TM.MENSEI_ID = MENSEI.ID LEFT OUTER JOIN LANRERO_{0}_KATEGORI AS SEKIL ON TM.SEKIL_ID = SEKIL.ID LEFT OUTER JOIN LANRERO_{0}_URUN_MIKTARLARI UM ON UM.MZID=TM.ID WHERE TM.DURUMU = 0 AND UM.MIKTAR > 0 AND UST_GRUP = {1} ORDER BY TM.KALITE, TM.CAP_KALINLIK, TM.EN_ET, SEKIL.ACIKLAMA", User.firmaBilgileri.FirmaKodu, grp), CommandType.Text, 0, out MyConnect.Instance.exp);
            gridControl1.DataSource = dt;
            gridView1.Columns[0].Visible = gridView1.Columns[1].Visible = false;
            RepositoryItemButtonEdit btn = new RepositoryItemButtonEdit();
            btn.ButtonClick += Mensei_ButtonClick;
            btn.Buttons[0].Kind = ButtonPredefines.Glyph;
            btn.TextEditStyle = TextEditStyles.DisableTextEditor;
            btn.Buttons[0].Image = Resources.exchange;
            gridView1.Columns.Add(new GridColumn() { Caption = "ÜRÜNÜ SEÇ", UnboundType = DevExpress.Data.UnboundColumnType.Object, ColumnEdit = btn, Visible=clsGenel.SecilenFirma==clsGenel.FirmaSecimi.Dorvezo });
            for (int i = 0; i < gridView1.Columns.Count - 1; i++)
            {
                gridView1.Columns[i].OptionsColumn.AllowEdit = false;
                gridView1.Columns[i].OptionsColumn.ReadOnly = true;
            }
            SplashScreenManager.CloseForm();
        }

        private void Mensei_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            if (MessageBox.Show("Satırdaki seçtiğiniz ürün seçilen ürün ile değiştirilecektir.\nOnaylıyor musunuz?", "KULLANICI BİLGİSİ", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
            {
                // The order line and its reservation line take the new product together, or
                // neither does; the row keeps its old product when they fail.
                int urunID = gridView1.GetFocusedRowCellValue(gridView1.Columns[0])._ToIntegerR(), birimID = gridView1.GetFocusedRowCellValue(gridView1.Columns[1])._ToIntegerR();
                if (!MyConnect.Instance.ExecuteNonQuery_WithTransaction(clsGenel.MyConnect, ref MyConnect.Instance.exp,
                    new MyConnect.TransacsionArgumanlari { KomtTipi = CommandType.Text, Komut = string.Format("UPDATE LANRERO_{0}_SIPARIS_S SET ITEM_ID = {1}, BIRIM_ID = {2} WHERE ID = {3}", User.firmaBilgileri.FirmaKodu, urunID, birimID, _satir.ID) },
                    new MyConnect.TransacsionArgumanlari { KomtTipi = CommandType.Text, Komut = string.Format("UPDATE LANRERO_{0}_FSATIR SET ITEM_ID = {1}, BIRIM_ID = {2} WHERE SIPARIS_SATIR_ID = {3} AND TURU = 12", User.firmaBilgileri.FirmaKodu, urunID, birimID, _satir.ID) }))
                {
                    MessageBox.Show($"ÜRÜN DEĞİŞTİRİLEMEDİ.\nHata===>{MyConnect.Instance.exp.Message}", "KULLANICI BİLGİSİ", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                _satir.UrunID = urunID;
                _satir.Sekil = gridView1.GetFocusedRowCellDisplayText(gridView1.Columns[2]);
                _satir.Yuzey = gridView1.GetFocusedRowCellDisplayText(gridView1.Columns[3]);
                _satir.Tedarikci = gridView1.GetFocusedRowCellDisplayText(gridView1.Columns[4]);
                _satir.Mensei = gridView1.GetFocusedRowCellDisplayText(gridView1.Columns[5]);
                _satir.Kalite = gridView1.GetFocusedRowCellDisplayText(gridView1.Columns[6]);
                _satir.CapKalinlik = gridView1.GetFocusedRowCellValue(gridView1.Columns[7])._ToDoubleR();
               _satir.EnEt = gridView1.GetFocusedRowCellValue(gridView1.Columns[8])._ToDoubleR();
             

                Close();
            }
        }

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
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmUrunSecimi));
            this.btnKapat = new SimpleButton();
            this.repositoryItemComboBox1 = new RepositoryItemComboBox();
            this.gridView1 = new GridView();
            this.gridControl1 = new GridControl();
            this.groupControl2 = new GroupControl();
            ((ISupportInitialize)(this.repositoryItemComboBox1)).BeginInit();
            ((ISupportInitialize)(this.gridView1)).BeginInit();
            ((ISupportInitialize)(this.gridControl1)).BeginInit();
            ((ISupportInitialize)(this.groupControl2)).BeginInit();
            this.groupControl2.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnKapat
            // 
            this.btnKapat.Appearance.Font = new Font("Tahoma", 14.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(162)));
            this.btnKapat.Appearance.Options.UseFont = true;
            this.btnKapat.Dock = DockStyle.Bottom;
            this.btnKapat.ImageOptions.Image = ((Image)(resources.GetObject("btnKapat.ImageOptions.Image")));
            this.btnKapat.ImageOptions.Location = ImageLocation.MiddleCenter;
            this.btnKapat.Location = new Point(0, 381);
            this.btnKapat.Name = "btnKapat";
            this.btnKapat.Size = new Size(908, 71);
            this.btnKapat.TabIndex = 5;
            this.btnKapat.Text = "VAZGEÇ";
            this.btnKapat.Click += new EventHandler(this.btnKapat_Click);
            // 
            // repositoryItemComboBox1
            // 
            this.repositoryItemComboBox1.AutoHeight = false;
            this.repositoryItemComboBox1.Buttons.AddRange(new EditorButton[] {
            new EditorButton(ButtonPredefines.Combo)});
            this.repositoryItemComboBox1.Name = "repositoryItemComboBox1";
            // 
            // gridView1
            // 
            this.gridView1.Appearance.FocusedRow.Font = new Font("Calibri", 20.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(162)));
            this.gridView1.Appearance.FocusedRow.Options.UseFont = true;
            this.gridView1.Appearance.FooterPanel.Font = new Font("Calibri", 15F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(162)));
            this.gridView1.Appearance.FooterPanel.ForeColor = Color.Red;
            this.gridView1.Appearance.FooterPanel.Options.UseFont = true;
            this.gridView1.Appearance.FooterPanel.Options.UseForeColor = true;
            this.gridView1.Appearance.HeaderPanel.Font = new Font("Calibri", 15F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(162)));
            this.gridView1.Appearance.HeaderPanel.Options.UseFont = true;
            this.gridView1.Appearance.Row.Font = new Font("Calibri", 20F);
            this.gridView1.Appearance.Row.Options.UseFont = true;
            this.gridView1.Appearance.SelectedRow.Font = new Font("Calibri", 20F, FontStyle.Bold);
            this.gridView1.Appearance.SelectedRow.Options.UseFont = true;
            this.gridView1.FocusRectStyle = DrawFocusRectStyle.CellFocus;
            this.gridView1.GridControl = this.gridControl1;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsView.ShowGroupPanel = false;
            // 
            // gridControl1
            // 
            this.gridControl1.Dock = DockStyle.Fill;
            this.gridControl1.Font = new Font("Calibri", 12F);
            this.gridControl1.Location = new Point(2, 20);
            this.gridControl1.LookAndFeel.UseDefaultLookAndFeel = false;
            this.gridControl1.MainView = this.gridView1;
            this.gridControl1.Name = "gridControl1";
            this.gridControl1.RepositoryItems.AddRange(new RepositoryItem[] {
            this.repositoryItemComboBox1});
            this.gridControl1.Size = new Size(904, 359);
            this.gridControl1.TabIndex = 1;
            this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
            // 
            // groupControl2
            // 
            this.groupControl2.Controls.Add(this.gridControl1);
            this.groupControl2.Dock = DockStyle.Fill;
            this.groupControl2.FireScrollEventOnMouseWheel = true;
            this.groupControl2.Location = new Point(0, 0);
            this.groupControl2.Name = "groupControl2";
            this.groupControl2.Size = new Size(908, 381);
            this.groupControl2.TabIndex = 7;
            this.groupControl2.Text = "GRUP LİSTESİ";
            // 
            // frmUrunSecimi
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(908, 452);
            this.Controls.Add(this.groupControl2);
            this.Controls.Add(this.btnKapat);
            this.IconOptions.Icon = ((Icon)(resources.GetObject("frmUrunSecimi.IconOptions.Icon")));
            this.Name = "frmUrunSecimi";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "MENŞE SEÇİMİ";
            this.WindowState = FormWindowState.Maximized;
            this.Load += new EventHandler(this.frmUrunSecimi_Load);
            ((ISupportInitialize)(this.repositoryItemComboBox1)).EndInit();
            ((ISupportInitialize)(this.gridView1)).EndInit();
            ((ISupportInitialize)(this.gridControl1)).EndInit();
            ((ISupportInitialize)(this.groupControl2)).EndInit();
            this.groupControl2.ResumeLayout(false);
            this.ResumeLayout(false);
        }
       
    }     
}
