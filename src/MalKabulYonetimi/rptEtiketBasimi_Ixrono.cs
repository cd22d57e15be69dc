/*
 * Prints a 75 by 45 mm label: nine captioned fields, logo and QR code.
 */
using DevExpress.XtraReports.UI;

namespace VALSAVIO.MalKabulYonetimi
{
    public partial class rptEtiketBasimi_Ixrono : DevExpress.XtraReports.UI.XtraReport
    {
        public rptEtiketBasimi_Ixrono()
        {
            InitializeComponent();
        }
    }
}
