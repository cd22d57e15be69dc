using DevExpress.XtraReports.UI;

namespace VALSAVIO.MalSevkiyatYonetimi
{
    /// <summary>
    /// Order slip of the welleto firm (clsStokFisiIslemleri.SiparisYazdir): one line per lot reference of
    /// each order line. KALAN BOY is the lot length less the cut length times the count; the header's
    /// GonderiTarihi holds the print time.
    /// </summary>
    public partial class rptTelritroSiparisFisi : XtraReport
    {
        public rptTelritroSiparisFisi()
        {
            InitializeComponent();
        }
    }
}
