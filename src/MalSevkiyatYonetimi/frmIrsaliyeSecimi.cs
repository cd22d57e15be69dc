using System;
using System.Data;
using System.Windows.Forms;
using MyLibrary;
using VALSAVIO.Genel;

namespace VALSAVIO.MalSevkiyatYonetimi
{
    public partial class frmIrsaliyeSecimi : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>The chosen dispatch note's FBASLIK ID; 0 when none was chosen.</summary>
        public int ID { get; private set; }

        /// <summary>
        /// Lists the order's dispatch notes: type 7 headers holding lines of the order, the same
        /// condition the shipment list counts them by.
        /// </summary>
        public frmIrsaliyeSecimi(int siparisID)
        {
            InitializeComponent();
            DataTable dt = MyConnect.Instance.ExecuteReader(clsGenel.MyConnect, string.Format(@"SELECT FB.ID, FB.FIS_NO AS [İRSALİYE NO], FB.TARIH AS TARİH, FB.GONDERI_ZAMANI AS [GÖNDERİ ZAMANI]
FROM LANRERO_{0}_FBASLIK AS FB LEFT OUTER JOIN LANRERO_{0}_FSATIR AS FS ON FB.ID = FS.BASLIK_ID
WHERE FS.SIPARIS_BASLIK_ID = @SIPARIS_ID AND FB.TUR = 7
GROUP BY FB.ID, FB.FIS_NO, FB.TARIH, FB.GONDERI_ZAMANI ORDER BY FB.ID", clsGenel.User.firmaBilgileri.FirmaKodu), CommandType.Text, 60, out MyConnect.Instance.exp,
                new MyConnect.KomutArgumanlari { Parametre = siparisID, ParametreAdi = "@SIPARIS_ID" });
            gridControl1.DataSource = dt;
            gridView1.Columns[0].Visible = false;
            gridView1.BestFitColumns();
        }

        private void btnSec_Click(object sender, EventArgs e)
        {
            if (gridView1.RowCount > 0)
            {
                ID = gridView1.GetFocusedRowCellValue(gridView1.Columns[0])._ToIntegerR();
                DialogResult = DialogResult.OK;
                Close();
            }
        }
    }
}
