using System;
using System.Data;
using System.Windows.Forms;
using MyLibrary;
using VALSAVIO.Genel;

namespace VALSAVIO.MalSevkiyatYonetimi
{
    public partial class frmSevkiyatAktar : DevExpress.XtraEditors.XtraForm
    {
        private readonly int _SiparisID;

        /// <summary>
        /// Lists the other active depot staff (TURU 5) of the order's depot. AKTAR writes the focused
        /// one to SIPARIS_B.DEPO_PERSONELI, so the order leaves the signed-in user's lists. tur is 1
        /// from goods receipt and 0 from shipment; it only changes the caption.
        /// </summary>
        public frmSevkiyatAktar(int siparisID, int ambarID, int tur)
        {
            InitializeComponent();
            _SiparisID = siparisID;
            this.Text = tur == 1 ? "TESLİMATI AKTAR" : "SEVKİYATI AKTAR";
            DataTable dt = MyConnect.Instance.ExecuteReader(clsGenel.MyConnect, "SELECT ID, UNVAN AS [PERSONEL] FROM LANRERO_KULLANICILAR WHERE TURU = 5 AND DURUMU = 1 AND DEPO_ID = @DEPO_ID AND ID <> @ID ORDER BY UNVAN", CommandType.Text, 60, out MyConnect.Instance.exp,
                new MyConnect.KomutArgumanlari { Parametre = ambarID, ParametreAdi = "@DEPO_ID" },
                new MyConnect.KomutArgumanlari { Parametre = clsGenel.User.ID, ParametreAdi = "@ID" });
            gridControl1.DataSource = dt;
            gridView1.Columns[0].Visible = false;
            gridView1.BestFitColumns();
        }

        private void btnAktar_Click(object sender, EventArgs e)
        {
            if (gridView1.RowCount > 0)
            {
                MyConnect.Instance.ExecuteNonQuery(clsGenel.MyConnect, string.Format("UPDATE LANRERO_{0}_SIPARIS_B SET DEPO_PERSONELI = @DEPO_PERSONELI WHERE ID = @ID", clsGenel.User.firmaBilgileri.FirmaKodu), CommandType.Text, 60, out MyConnect.Instance.exp,
                    new MyConnect.KomutArgumanlari { Parametre = gridView1.GetFocusedRowCellValue(gridView1.Columns[0])._ToIntegerR(), ParametreAdi = "@DEPO_PERSONELI" },
                    new MyConnect.KomutArgumanlari { Parametre = _SiparisID, ParametreAdi = "@ID" });
                Close();
            }
        }
    }
}
