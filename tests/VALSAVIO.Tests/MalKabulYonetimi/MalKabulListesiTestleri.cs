/*
 * Drives frmMalKabulListesi and the dialogs its buttons open, then checks the order header the
 * action should have changed. Siparis seeds a purchase order with one line, given the staff member
 * and depot keeper to store on it. The list test opens the form from the main menu. Each of the
 * others focuses one order, presses a button and answers the dialog through DialogYanitlayici.
 * Database checks run after the forms are disposed.
 */
using DevExpress.XtraGrid.Views.Grid;
using System;
using System.Linq;
using System.Windows.Forms;
using VALSAVIO.MalKabulYonetimi;
using Xunit;
using static VALSAVIO.Tests.Yardimci;

namespace VALSAVIO.Tests.MalKabulYonetimi
{
    [Collection("Veritabani")]
    public class MalKabulListesiTestleri
    {
        public MalKabulListesiTestleri()
        {
            Depocular();
        }

        /// <summary>A purchase order (TUR 0) with one line, for depot personnel personel; returns its ID.</summary>
        public static int Siparis(int personel, int depocu = 2)
        {
            // DEPO_PERSONELI and DEPOCU_ID come from the arguments. The tests pass depocu 0 for an
            // order with no foreman.
            int id = Sql("INSERT INTO LANRERO_{0}_SIPARIS_B (FIS_NO, TUR, AMBAR_ID, TARIH, DEPO_PERSONELI, DEPOCU_ID) VALUES (@p0, 0, 1, @p1, @p2, @p3); SELECT SCOPE_IDENTITY()",
                "SAS" + Kisa(), DateTime.Today, personel, depocu);
            Sql("INSERT INTO LANRERO_{0}_SIPARIS_S (BASLIK_ID, TUR, ITEM_ID, MIKTAR) VALUES (@p0, 0, 1, 100)", id);
            return id;
        }

        [Fact]
        public void AnaMenudenAcilanListe_KullanicininAcikSiparisleriniGosterir()
        {
            // The test expects orders with DEPO_PERSONELI 1 to be listed and those with 2 not. A
            // fully received order is also left out.
            int benim = Siparis(1), baskasinin = Siparis(2), kabulEdilmis = Siparis(1);
            // Copies every line of the order into FSATIR with its full quantity, so the order
            // counts as received and must drop out of the list.
            Sql("INSERT INTO LANRERO_{0}_FSATIR (BASLIK_ID, SIPARIS_SATIR_ID, MIKTAR) SELECT 0, ID, MIKTAR FROM LANRERO_{0}_SIPARIS_S WHERE BASLIK_ID = @p0", kabulEdilmis);

            using (var menu = new frmAnaMenu())
            {
                Tikla(menu, "btnMalKabul");
                using (var liste = AcikForm<frmMalKabulListesi>())
                {
                    var ids = Listelenen(liste);
                    Assert.Contains(benim, ids);
                    Assert.DoesNotContain(baskasinin, ids);
                    Assert.DoesNotContain(kabulEdilmis, ids);
                }
            }
        }

        [Fact]
        public void TeslimatiReddet_SebebiYazarVeSiparisListedenCikar()
        {
            int id = Siparis(1);
            using (var liste = new frmMalKabulListesi())
            using (new DialogYanitlayici(f => { Alan<TextBox>(f, "txtIptalSebebi").Text = "HASARLI GELDİ"; Tikla(f, "btnTamam"); }))
            {
                Odakla(liste, id);
                Tikla(liste, "btnTeslimatiRedde");
                Assert.DoesNotContain(id, Listelenen(liste));
            }
            Assert.Equal(1, Sql("SELECT COUNT(*) FROM LANRERO_{0}_SIPARIS_B WHERE ID = @p0 AND IPTAL_EDEN = 1 AND IPTAL_NEDENI = 'HASARLI GELDİ'", id));
        }

        [Fact]
        public void UstabasiSec_SecilenDepocuyuYazar()
        {
            int id = Siparis(1, depocu: 2);
            using (var liste = new frmMalKabulListesi())
            using (new DialogYanitlayici(f => { Odakla(f, 3); Tikla(f, "btnSec"); }))
            {
                Odakla(liste, id);
                Tikla(liste, "btnUstabasi");
            }
            Assert.Equal(3, Sql("SELECT DEPOCU_ID FROM LANRERO_{0}_SIPARIS_B WHERE ID = @p0", id));
        }

        [Fact]
        public void TeslimatiAktar_SiparisiBaskaPersoneleVerir()
        {
            int id = Siparis(1);
            using (var liste = new frmMalKabulListesi())
            using (new DialogYanitlayici(f => { Odakla(f, 3); Tikla(f, "btnAktar"); }))
            {
                Odakla(liste, id);
                Tikla(liste, "btnMalKabulAktar");
                // After the handover the order belongs to staff member 3, so it must leave this
                // user's list.
                Assert.DoesNotContain(id, Listelenen(liste));
            }
            Assert.Equal(3, Sql("SELECT DEPO_PERSONELI FROM LANRERO_{0}_SIPARIS_B WHERE ID = @p0", id));
        }

        [Fact]
        public void MalKabuleBasla_KapanmisSiparisteUyarirVeEkranAcmaz()
        {
            int id = Siparis(1);
            using (var liste = new frmMalKabulListesi())
            using (var yanit = new DialogYanitlayici())
            {
                // The order is closed only after the list was built, so it is still shown there.
                // Pressing the button must then raise a single dialog, the warning, and no receipt
                // screen.
                Sql("UPDATE LANRERO_{0}_SIPARIS_B SET ACIK_MI = 1 WHERE ID = @p0", id);
                Odakla(liste, id);
                Tikla(liste, "btnMalKabuleBasla");
                Assert.Single(yanit.Gorulen);
                Assert.DoesNotContain(yanit.Gorulen, g => g.StartsWith("frmMalKabulBasla"));
            }
        }

        [Fact]
        public void MalKabuleBasla_UstabasiYoksaOnceSecimAcilirSonraKabulEkrani()
        {
            // With depocu 0 the foreman choice must open first. Keeper 2 picked there must end up
            // in DEPOCU_ID.
            int id = Siparis(1, depocu: 0);
            using (var liste = new frmMalKabulListesi())
            using (var yanit = new DialogYanitlayici(f => { Odakla(f, 2); Tikla(f, "btnSec"); }, f => f.Close()))
            {
                Odakla(liste, id);
                Tikla(liste, "btnMalKabuleBasla");
                Assert.StartsWith("frmDepocuSecimi", yanit.Gorulen[0]);
                Assert.StartsWith("frmMalKabulBasla", yanit.Gorulen[1]);
            }
            Assert.Equal(2, Sql("SELECT DEPOCU_ID FROM LANRERO_{0}_SIPARIS_B WHERE ID = @p0", id));
        }
    }
}
