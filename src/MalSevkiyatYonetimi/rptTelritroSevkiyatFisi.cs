using DevExpress.XtraReports.UI;

namespace VALSAVIO.MalSevkiyatYonetimi
{
    /// <summary>
    /// Dispatch note of the welleto firm (clsStokFisiIslemleri.IrsaliyeYazdir): the header from dtSiparis,
    /// one line per dtSatir row (one per serial/lot record), the storeman and the order's staff message
    /// (lblNotlar) at the end. LOT KALANI is the lot's remaining length times count.
    /// </summary>
    public partial class rptTelritroSevkiyatFisi : XtraReport
    {
        public rptTelritroSevkiyatFisi()
        {
            InitializeComponent();
        }
    }
}
