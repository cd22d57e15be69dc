/*
 * Main menu whose ribbon buttons each open one module window without blocking, creating a new
 * instance on every click, while KAPAT closes the menu itself.
 */
using DevExpress.XtraEditors;
using VALSAVIO.Genel;

namespace VALSAVIO
{
    public partial class frmAnaMenu : XtraForm
    {
        public frmAnaMenu()
        {
            InitializeComponent();
            // The user's title is appended after InitializeComponent sets the bare caption;
            // clsGenel.User must already be set, or this line throws.
            Text = "VALSAVIO - " + clsGenel.User.UNVAN;
        }

        private void btnMalKabul_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            new MalKabulYonetimi.frmMalKabulListesi().Show();
        }

        private void btnIadeYonetim_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            new IadeYonetim.frnIadeYonetim().Show();
        }

        private void btnSevkiyatSorumlusu_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            new SevkiyatSorumlusu.frmSevkiyatSorumlusu().Show();
        }

        private void btnMalSevkiyat_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            new MalSevkiyatYonetimi.frmMalSevkiyatListesi().Show();
        }

        private void btnAmbarTransfer_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            new MalSevkiyatYonetimi.frmAmbarTransfer().Show();
        }

        private void btnKapat_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            Close();
        }
    }
}
