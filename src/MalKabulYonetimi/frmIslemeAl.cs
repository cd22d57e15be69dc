using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Base;
using MyLibrary;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using VALSAVIO.Genel;

namespace VALSAVIO.MalKabulYonetimi
{
    /// <summary>
    /// İŞLEME AL: the storeman enters the received lots of one order line. The caller fills model
    /// and reads it back when ifade is true.
    /// </summary>
    public partial class frmIslemeAl : DevExpress.XtraEditors.XtraForm
    {
        public clsModel model;
        /// <summary>True once KAYDET was pressed.</summary>
        public bool ifade;

        public frmIslemeAl()
        {
            InitializeComponent();
        }

        private void frmIslemeAl_Load(object sender, EventArgs e)
        {
            if (model.DETAYLAR == null) { model.DETAYLAR = new List<clsLot>(); }
            lblBilgi1.Text = string.Format(lblBilgi1.Text, model.UrunKodu, model.Tedarikci, model.Mensei, model.Kalite, model.Sekil);
            lblBilgi2.Text = string.Format(lblBilgi2.Text, model.Yuzey, model.CapKalinlik, model.EnEt, model.ToplamAgirlik, model.TahminiBoyAraligi);
            if (model.DETAYLAR.Count == 0) { YeniLot(); }

            // Columns follow clsLot: 0 ID, 1 LotNo, 2 ReelBoy, 3 ReelKilo, 4 KantarKg, 5 Yaz,
            // 6 YazDirildiMi, 7 Tolerans, 8 DokumNo.
            gridControl1.DataSource = model.DETAYLAR;
            gridView1.Columns[0].Visible = false;
            gridView1.Columns[1].Caption = "LOT NO";
            gridView1.Columns[2].Caption = "BOY";
            gridView1.Columns[3].Caption = "TAH. KG";
            gridView1.Columns[4].Caption = "KANTAR KG";
            gridView1.Columns[5].Caption = "ETİKET YAZ";
            gridView1.Columns[6].Caption = "YAZDIRILDI";
            gridView1.Columns[7].Caption = "TOLERANS";
            gridView1.Columns[8].Caption = "DÖKÜM NO";
            gridView1.Columns[6].OptionsColumn.AllowEdit = false;
            gridView1.Columns[6].OptionsColumn.ReadOnly = true;
            // A line without lots takes the weights only: no lot number, length or label.
            if (!model.Lot)
            {
                gridView1.Columns[1].Visible = gridView1.Columns[2].Visible = gridView1.Columns[5].Visible = gridView1.Columns[6].Visible = false;
            }
            gridView1.Columns[2].DisplayFormat.FormatType = gridView1.Columns[3].DisplayFormat.FormatType = gridView1.Columns[4].DisplayFormat.FormatType = FormatType.Numeric;
            gridView1.Columns[2].DisplayFormat.FormatString = "{0:N0}";
            gridView1.Columns[3].DisplayFormat.FormatString = gridView1.Columns[4].DisplayFormat.FormatString = "{0:N2}";
            for (int i = 0; i < gridView1.Columns.Count; i++)
            {
                gridView1.Columns[i].AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center;
            }
            gridView1.BestFitColumns();
        }

        private void gridView1_CellValueChanging(object sender, CellValueChangedEventArgs e)
        {
            // A new length gives the estimated kilos by the item's formula, as the receipt does
            // (MalKabulBasla). A shape the formula does not know leaves TAH. KG as typed.
            if (e.Column == gridView1.Columns[2])
            {
                double kantarKg = MyExtension._ToDoubleR(gridView1.GetRowCellValue(e.RowHandle, gridView1.Columns[4]));
                double kg = clsFormulHesaplama.Instance.formulGetir(model.Sekil, model.Yuzey, model.CapKalinlik, model.EnEt, MyExtension._ToDoubleR(e.Value), kantarKg);
                if (kg > 0 && !double.IsInfinity(kg))
                {
                    gridView1.SetRowCellValue(e.RowHandle, gridView1.Columns[3], kg); //TAH. KG
                }
            }
        }

        private void YeniLot()
        {
            model.DETAYLAR.Add(new clsLot { ID = model.DETAYLAR.Count == 0 ? 1 : model.DETAYLAR.Max(x => x.ID) + 1, LotNo = "", Tolerans = "", DokumNo = "" });
        }

        private void btnEkle_Click(object sender, EventArgs e)
        {
            YeniLot();
            gridControl1.RefreshDataSource();
            gridView1.FocusedRowHandle = model.DETAYLAR.Count - 1;
        }

        private void btnSil_Click(object sender, EventArgs e)
        {
            if (gridView1.FocusedRowHandle < 0 || gridView1.FocusedRowHandle >= model.DETAYLAR.Count)
                return;
            model.DETAYLAR.RemoveAt(gridView1.FocusedRowHandle);
            gridControl1.RefreshDataSource();
        }

        private void btnKaydet_Click(object sender, EventArgs e)
        {
            // Rows left blank are dropped; a lot-tracked line needs a lot number on every row.
            model.DETAYLAR.RemoveAll(x => string.IsNullOrWhiteSpace(x.LotNo) && x.ReelKilo == 0 && x.KantarKg == 0);
            if (model.Lot && model.DETAYLAR.Any(x => string.IsNullOrWhiteSpace(x.LotNo)))
            {
                gridControl1.RefreshDataSource();
                MessageBox.Show("LOT NO GİRİLMEYEN SATIR VAR.", "KULLANICI BİLGİSİ", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            foreach (clsLot lot in model.DETAYLAR.Where(x => x.Yaz && !x.YazDirildiMi))
            {
                EtiketYazdir(lot);
                lot.YazDirildiMi = true;
            }
            ifade = true;
            Close();
        }

        private void btnKapat_Click(object sender, EventArgs e)
        {
            ifade = false;
            Close();
        }

        /// <summary>
        /// The lot label: lblBilgi's placeholders in the order of its captions KALİTE, YÜZEY,
        /// MENŞE, ÇAP / K, EN / ET, BOY, LOT NO; the QR code holds the lot number.
        /// </summary>
        private void EtiketYazdir(clsLot lot)
        {
            rptEtiketBasimi rapor = new rptEtiketBasimi();
            rapor.lblBilgi.Text = string.Format(rapor.lblBilgi.Text, model.Kalite, model.Yuzey, model.Mensei, model.CapKalinlik, model.EnEt, lot.ReelBoy, lot.LotNo);
            rapor.barKod.Text = lot.LotNo;
            rapor.ShowPreviewDialog();
        }
    }
}
