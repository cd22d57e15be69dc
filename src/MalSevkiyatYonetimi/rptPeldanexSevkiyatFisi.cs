using DevExpress.XtraReports.UI;

namespace VALSAVIO.MalSevkiyatYonetimi
{
    /// <summary>
    /// Dispatch note of the sydefen firm (clsStokFisiIslemleri.IrsaliyeYazdir). It receives the same rows
    /// as rptTelritroSevkiyatFisi and differs only in its heading.
    /// </summary>
    public partial class rptPeldanexSevkiyatFisi : XtraReport
    {
        public rptPeldanexSevkiyatFisi()
        {
            InitializeComponent();
        }
    }
}
