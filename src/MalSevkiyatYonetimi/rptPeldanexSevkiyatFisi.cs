namespace VALSAVIO.MalSevkiyatYonetimi
{
    /// <summary>
    /// Dispatch note of the sydefen firm (clsStokFisiIslemleri.IrsaliyeYazdir): the welleto layout, which
    /// the code fills with the same data, under this firm's name.
    /// </summary>
    public class rptPeldanexSevkiyatFisi : rptTelritroSevkiyatFisi
    {
        public rptPeldanexSevkiyatFisi()
        {
            lblFirma.Text = "PELDANEX";
        }
    }
}
