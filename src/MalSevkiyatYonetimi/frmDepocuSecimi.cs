using System;
using System.Data;
using System.Windows.Forms;
using MyLibrary;
using VALSAVIO.Genel;

namespace VALSAVIO.MalSevkiyatYonetimi
{
    public partial class frmDepocuSecimi : DevExpress.XtraEditors.XtraForm
    {
        private readonly int _SiparisID;
        private readonly int _MevcutDepocuID;

        /// <summary>
        /// Lists the active storemen (TURU 5) of the order's depot, the current one focused. SEÇ
        /// writes the focused one to SIPARIS_B.DEPOCU_ID; callers read the column again afterwards.
        /// Every caller passes true for the last argument, so the choice is always written at once.
        /// </summary>
        public frmDepocuSecimi(int siparisID, int ambarID, int mevcutDepocuID, bool kaydet)
        {
            InitializeComponent();
            _SiparisID = siparisID;
            _MevcutDepocuID = mevcutDepocuID;
            DataTable dt = MyConnect.Instance.ExecuteReader(clsGenel.MyConnect, "SELECT ID, UNVAN AS [USTABAŞI] FROM LANRERO_KULLANICILAR WHERE TURU = 5 AND DURUMU = 1 AND DEPO_ID = @DEPO_ID ORDER BY UNVAN", CommandType.Text, 60, out MyConnect.Instance.exp,
                new MyConnect.KomutArgumanlari { Parametre = ambarID, ParametreAdi = "@DEPO_ID" });
            gridControl1.DataSource = dt;
            gridView1.Columns[0].Visible = false;
            gridView1.BestFitColumns();
        }

        private void frmDepocuSecimi_Load(object sender, EventArgs e)
        {
            // The grid puts its focus on the first row when it is first shown, so the current
            // storeman is focused here rather than in the constructor.
            for (int i = 0; i < gridView1.RowCount; i++)
            {
                if (gridView1.GetRowCellValue(i, gridView1.Columns[0])._ToIntegerR() == _MevcutDepocuID)
                {
                    gridView1.FocusedRowHandle = i;
                }
            }
        }

        private void btnSec_Click(object sender, EventArgs e)
        {
            if (gridView1.RowCount > 0)
            {
                MyConnect.Instance.ExecuteNonQuery(clsGenel.MyConnect, string.Format("UPDATE LANRERO_{0}_SIPARIS_B SET DEPOCU_ID = @DEPOCU_ID WHERE ID = @ID", clsGenel.User.firmaBilgileri.FirmaKodu), CommandType.Text, 60, out MyConnect.Instance.exp,
                    new MyConnect.KomutArgumanlari { Parametre = gridView1.GetFocusedRowCellValue(gridView1.Columns[0])._ToIntegerR(), ParametreAdi = "@DEPOCU_ID" },
                    new MyConnect.KomutArgumanlari { Parametre = _SiparisID, ParametreAdi = "@ID" });
                Close();
            }
        }
    }
}
