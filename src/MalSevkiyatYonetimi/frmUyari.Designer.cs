using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using VALSAVIO.Genel;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using static VALSAVIO.Genel.clsGenel;

namespace VALSAVIO.MalSevkiyatYonetimi
{
    public class frmUyari : DevExpress.XtraEditors.XtraForm
    {
        private IContainer components;
        private GroupControl groupControl1;
        private GridControl gridControl1;
        private GridView gridView1;
        private SimpleButton simpleButton1;
        private SimpleButton simpleButton2;
        private LabelControl labelControl1;

        public frmUyari(List<string> liste)
        {
            InitializeComponent();  
            gridControl1.DataSource = liste;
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
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmUyari));
            this.groupControl1 = new GroupControl();
            this.gridControl1 = new GridControl();
            this.gridView1 = new GridView();
            this.simpleButton1 = new SimpleButton();
            this.simpleButton2 = new SimpleButton();
            this.labelControl1 = new LabelControl();
            ((ISupportInitialize)(this.groupControl1)).BeginInit();
            this.groupControl1.SuspendLayout();
            ((ISupportInitialize)(this.gridControl1)).BeginInit();
            ((ISupportInitialize)(this.gridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // groupControl1
            // 
            this.groupControl1.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) 
            | AnchorStyles.Left) 
            | AnchorStyles.Right)));
            this.groupControl1.Controls.Add(this.gridControl1);
            this.groupControl1.Location = new Point(12, 12);
            this.groupControl1.Name = "groupControl1";
            this.groupControl1.Size = new Size(1084, 394);
            this.groupControl1.TabIndex = 0;
            this.groupControl1.Text = "LOT KAYITLARI";
            // 
            // gridControl1
            // 
            this.gridControl1.Dock = DockStyle.Fill;
            this.gridControl1.Location = new Point(2, 22);
            this.gridControl1.MainView = this.gridView1;
            this.gridControl1.Name = "gridControl1";
            this.gridControl1.Size = new Size(1080, 370);
            this.gridControl1.TabIndex = 0;
            this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
            // 
            // gridView1
            // 
            this.gridView1.GridControl = this.gridControl1;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsView.ShowGroupPanel = false;
            // 
            // simpleButton1
            // 
            this.simpleButton1.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.simpleButton1.Appearance.Font = new Font("Tahoma", 14.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(162)));
            this.simpleButton1.Appearance.Options.UseFont = true;
            this.simpleButton1.DialogResult = DialogResult.No;
            this.simpleButton1.Location = new Point(964, 412);
            this.simpleButton1.Name = "simpleButton1";
            this.simpleButton1.Size = new Size(132, 48);
            this.simpleButton1.TabIndex = 1;
            this.simpleButton1.Text = "DURDUR";
            // 
            // simpleButton2
            // 
            this.simpleButton2.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.simpleButton2.Appearance.Font = new Font("Tahoma", 14.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(162)));
            this.simpleButton2.Appearance.Options.UseFont = true;
            this.simpleButton2.DialogResult = DialogResult.Yes;
            this.simpleButton2.Location = new Point(779, 412);
            this.simpleButton2.Name = "simpleButton2";
            this.simpleButton2.Size = new Size(132, 48);
            this.simpleButton2.TabIndex = 1;
            this.simpleButton2.Text = "DEVAM ET";
            // 
            // labelControl1
            // 
            this.labelControl1.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            this.labelControl1.Appearance.Font = new Font("Tahoma", 15F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(162)));
            this.labelControl1.Appearance.ForeColor = Color.Red;
            this.labelControl1.Appearance.Options.UseFont = true;
            this.labelControl1.Appearance.Options.UseForeColor = true;
            this.labelControl1.Location = new Point(14, 412);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new Size(647, 48);
            this.labelControl1.TabIndex = 2;
            this.labelControl1.Text = "YUKARIDAKİ KAYITLAR SİSTEMDE REZERVE GÖRÜNMEKTEDİR. \r\nKAYIT İŞLEMİNE DEVAM EDİLSİN Mİ?";
            // 
            // frmUyari
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(1108, 472);
            this.Controls.Add(this.simpleButton2);
            this.Controls.Add(this.simpleButton1);
            this.Controls.Add(this.groupControl1);
            this.Controls.Add(this.labelControl1);
            this.IconOptions.Icon = ((Icon)(resources.GetObject("frmUyari.IconOptions.Icon")));
            this.Name = "frmUyari";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "LOT UYARISI";
            this.WindowState = FormWindowState.Maximized;
            ((ISupportInitialize)(this.groupControl1)).EndInit();
            this.groupControl1.ResumeLayout(false);
            ((ISupportInitialize)(this.gridControl1)).EndInit();
            ((ISupportInitialize)(this.gridView1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
