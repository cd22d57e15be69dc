using System;
using System.Windows.Forms;

namespace VALSAVIO.MalSevkiyatYonetimi
{
    public partial class frmIptal : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>True once TAMAM was pressed with a reason; the caller then writes the IPTAL_* columns.</summary>
        public bool iptal;
        /// <summary>The reason typed, written to SIPARIS_B.IPTAL_NEDENI by the caller.</summary>
        public string iptalSebebi;

        public frmIptal()
        {
            InitializeComponent();
        }

        private void btnTamam_Click(object sender, EventArgs e)
        {
            if (txtIptalSebebi.Text.Trim() == "")
            {
                MessageBox.Show("Lütfen Red Sebebini Giriniz.", "KULLANICI BİLGİSİ", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            iptalSebebi = txtIptalSebebi.Text.Trim();
            iptal = true;
            Close();
        }
    }
}
