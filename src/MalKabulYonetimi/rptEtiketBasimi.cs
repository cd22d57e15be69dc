/*
 * Prints a 75 by 45 mm label: seven captioned fields and a QR code.
 */
using DevExpress.XtraReports.UI;

namespace VALSAVIO.MalKabulYonetimi
{
    public partial class rptEtiketBasimi : DevExpress.XtraReports.UI.XtraReport
    {
        public rptEtiketBasimi()
        {
            InitializeComponent();
        }
    }
}
