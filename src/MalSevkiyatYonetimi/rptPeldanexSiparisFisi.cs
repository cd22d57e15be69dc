namespace VALSAVIO.MalSevkiyatYonetimi
{
    /// <summary>
    /// Order slip of every firm other than welleto (clsStokFisiIslemleri.SiparisYazdir): the welleto layout
    /// with lengths per bar, as in BOY_PELDANEX: KALAN (1 BOY) is the lot length less one cut length.
    /// </summary>
    public class rptPeldanexSiparisFisi : rptTelritroSiparisFisi
    {
        public rptPeldanexSiparisFisi()
        {
            lblFirma.Text = "PELDANEX";
            lblKalanBaslik.Text = "KALAN (1 BOY)";
        }
    }
}
