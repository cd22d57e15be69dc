/*
 * Checks that the user already held in clsGenel.User (title, depot 1, company 1) is read correctly
 * and shown in the main menu caption as "VALSAVIO - " followed by the title.
 */
using VALSAVIO.Genel;
using Xunit;

namespace VALSAVIO.Tests
{
    [Collection("Veritabani")]
    public class BaslangicTestleri
    {
        [Fact]
        public void AnaMenu_VeritabanindanOkunanKullaniciyiBasligindaGosterir()
        {
            Assert.Equal("DEPO SORUMLUSU", clsGenel.User.UNVAN);
            Assert.Equal(1, clsGenel.User.ambarBilgileri.DEPO_ID);
            Assert.Equal(1, clsGenel.User.firmaBilgileri.FirmaID);
            using (var frm = new frmAnaMenu())
                Assert.Equal("VALSAVIO - DEPO SORUMLUSU", frm.Text);
        }
    }
}
