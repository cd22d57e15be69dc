using MyLibrary;
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;

namespace VALSAVIO.SevkiyatSorumlusu.YoneticiOnayi
{
    partial class frmYoneticiOnayi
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
            // The polling timer is not in components; released here, however the form was closed.
            if (disposing) timer1.Dispose();
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmYoneticiOnayi));
            this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
            this.chkYoneticiListesi = new DevExpress.XtraEditors.CheckedListBoxControl();
            this.groupControl2 = new DevExpress.XtraEditors.GroupControl();
            this.lblBilgi = new System.Windows.Forms.Label();
            this.btnOnayBekle = new DevExpress.XtraEditors.SimpleButton();
            this.btnKapat = new DevExpress.XtraEditors.SimpleButton();
            this.lblOnayDurumu = new System.Windows.Forms.Label();
            this.timer1 = new System.Timers.Timer();
            this.lblMusteri = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
            this.groupControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkYoneticiListesi)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).BeginInit();
            this.groupControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.timer1)).BeginInit();
            this.SuspendLayout();
            // 
            // groupControl1
            // 
            this.groupControl1.Controls.Add(this.chkYoneticiListesi);
            this.groupControl1.Location = new System.Drawing.Point(345, 12);
            this.groupControl1.Name = "groupControl1";
            this.groupControl1.Size = new System.Drawing.Size(200, 178);
            this.groupControl1.TabIndex = 1;
            this.groupControl1.Text = "YÖNETİCİ LİSTESİ";
            // 
            // chkYoneticiListesi
            // 
            this.chkYoneticiListesi.DisplayMember = "UNVAN";
            this.chkYoneticiListesi.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chkYoneticiListesi.Location = new System.Drawing.Point(2, 20);
            this.chkYoneticiListesi.Name = "chkYoneticiListesi";
            this.chkYoneticiListesi.Size = new System.Drawing.Size(196, 156);
            this.chkYoneticiListesi.TabIndex = 2;
            this.chkYoneticiListesi.ValueMember = "ID";
            // 
            // groupControl2
            // 
            this.groupControl2.Controls.Add(this.lblMusteri);
            this.groupControl2.Controls.Add(this.lblBilgi);
            this.groupControl2.Location = new System.Drawing.Point(12, 12);
            this.groupControl2.Name = "groupControl2";
            this.groupControl2.Size = new System.Drawing.Size(327, 178);
            this.groupControl2.TabIndex = 2;
            this.groupControl2.Text = "AÇIKLAMA";
            // 
            // lblBilgi
            // 
            this.lblBilgi.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.lblBilgi.Location = new System.Drawing.Point(2, 58);
            this.lblBilgi.Name = "lblBilgi";
            this.lblBilgi.Size = new System.Drawing.Size(323, 118);
            this.lblBilgi.TabIndex = 3;
            this.lblBilgi.Text = resources.GetString("lblBilgi.Text");
            this.lblBilgi.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnOnayBekle
            // 
            this.btnOnayBekle.Appearance.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.btnOnayBekle.Appearance.Options.UseFont = true;
            this.btnOnayBekle.Location = new System.Drawing.Point(138, 239);
            this.btnOnayBekle.Name = "btnOnayBekle";
            this.btnOnayBekle.Size = new System.Drawing.Size(119, 37);
            this.btnOnayBekle.TabIndex = 4;
            this.btnOnayBekle.Text = "ONAY BEKLE";
            this.btnOnayBekle.Click += new System.EventHandler(this.btnOnayBekle_Click);
            // 
            // btnKapat
            // 
            this.btnKapat.Appearance.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.btnKapat.Appearance.Options.UseFont = true;
            this.btnKapat.Location = new System.Drawing.Point(300, 239);
            this.btnKapat.Name = "btnKapat";
            this.btnKapat.Size = new System.Drawing.Size(119, 37);
            this.btnKapat.TabIndex = 4;
            this.btnKapat.Text = "VAZGEÇ";
            this.btnKapat.Click += new System.EventHandler(this.btnKapat_Click);
            // 
            // lblOnayDurumu
            // 
            this.lblOnayDurumu.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.lblOnayDurumu.ForeColor = System.Drawing.Color.Black;
            this.lblOnayDurumu.Location = new System.Drawing.Point(138, 193);
            this.lblOnayDurumu.Name = "lblOnayDurumu";
            this.lblOnayDurumu.Size = new System.Drawing.Size(281, 43);
            this.lblOnayDurumu.TabIndex = 5;
            this.lblOnayDurumu.Text = "İŞLEM SEÇİNİZ";
            this.lblOnayDurumu.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // timer1
            // 
            this.timer1.Interval = 1000D;
            this.timer1.SynchronizingObject = this;
            this.timer1.Elapsed += new System.Timers.ElapsedEventHandler(this.timer1_Elapsed);
            // 
            // lblMusteri
            // 
            this.lblMusteri.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblMusteri.Location = new System.Drawing.Point(2, 20);
            this.lblMusteri.Name = "lblMusteri";
            this.lblMusteri.Size = new System.Drawing.Size(323, 38);
            this.lblMusteri.TabIndex = 4;
            this.lblMusteri.Text = "----------------------------";
            this.lblMusteri.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // frmYoneticiOnayi
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(557, 288);
            this.Controls.Add(this.lblOnayDurumu);
            this.Controls.Add(this.btnKapat);
            this.Controls.Add(this.btnOnayBekle);
            this.Controls.Add(this.groupControl2);
            this.Controls.Add(this.groupControl1);
            this.IconOptions.Icon = ((System.Drawing.Icon)(resources.GetObject("frmYoneticiOnayi.IconOptions.Icon")));
            this.IconOptions.Image = global::VALSAVIO.Properties.Resources.icn128;
            this.Name = "frmYoneticiOnayi";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "YÖNETİCİ ONAYI";
            this.Load += new System.EventHandler(this.frmYoneticiOnayi_Load);
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
            this.groupControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chkYoneticiListesi)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).EndInit();
            this.groupControl2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.timer1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.GroupControl groupControl1;
        private DevExpress.XtraEditors.CheckedListBoxControl chkYoneticiListesi;
        private DevExpress.XtraEditors.GroupControl groupControl2;
        private System.Windows.Forms.Label lblBilgi;
        private DevExpress.XtraEditors.SimpleButton btnOnayBekle;
        private DevExpress.XtraEditors.SimpleButton btnKapat;
        private System.Windows.Forms.Label lblOnayDurumu;
        private System.Timers.Timer timer1;
        private System.Windows.Forms.Label lblMusteri;
    }
}
