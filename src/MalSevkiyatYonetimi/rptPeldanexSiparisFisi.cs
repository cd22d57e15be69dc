using DevExpress.XtraReports.UI;

namespace VALSAVIO.MalSevkiyatYonetimi
{
    /// <summary>
    /// Order slip of every firm other than welleto (clsStokFisiIslemleri.SiparisYazdir). Lengths are per
    /// bar, as in BOY_PELDANEX: KALAN (1 BOY) is the lot length less one cut length.
    /// </summary>
    public partial class rptPeldanexSiparisFisi : XtraReport
    {
        public rptPeldanexSiparisFisi()
        {
            InitializeComponent();
        }
    }
}
