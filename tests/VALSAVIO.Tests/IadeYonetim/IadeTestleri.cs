/*
 * Drives the return-order screens against the test database and checks both what the forms list
 * and what they write. Iade seeds one return order with two lines of the same material, plus an
 * earlier transfer slip. The slip's first line carries two lots of 600 and 400, which together
 * make the line's 1000, and its second line has none. One test opens the list from the main menu.
 * The other two open frnIadeYonetim or frmMalKabulBasla directly and answer their dialogs through
 * DialogYanitlayici, whose Gorulen must name the forms in the order they appeared.
 */
using DevExpress.XtraGrid.Views.Grid;
using System;
using System.Linq;
using VALSAVIO.IadeYonetim;
using Xunit;
using static VALSAVIO.Tests.Yardimci;

namespace VALSAVIO.Tests.IadeYonetim
{
    [Collection("Veritabani")]
    public class IadeTestleri
    {
        public IadeTestleri()
        {
            // xUnit builds a new instance for every test, so Depocular runs before each one.
            Depocular();
        }

        /// <summary>
        /// A return order (TUR 11) with a lot line (two lots) and a plain line, carried out earlier by a
        /// transfer slip (5152, lines TURU 51). Returns the order ID; satirlar gets the two line IDs.
        /// </summary>
        static int Iade(int acikMi, int? depocu, out int[] satirlar)
        {
            int malzeme = Sql("INSERT INTO LANRERO_{0}_MALZEME (KODU, SERI_LOT, KALITE, YUZEY, EN_ET, CAP_KALINLIK) VALUES ('YUV-50', 1, '1.2379', 'HADDE', 0, 50); SELECT SCOPE_IDENTITY()");
            int id = Sql("INSERT INTO LANRERO_{0}_SIPARIS_B (FIS_NO, TUR, AMBAR_ID, TARIH, TESLIM_TARIHI, ACIK_MI, DEPOCU_ID) VALUES ('IAD000001', 11, 1, @p0, @p0, @p1, @p2); SELECT SCOPE_IDENTITY()", DateTime.Today, acikMi, depocu);
            satirlar = new[] { malzeme, malzeme }.Select((m, i) => Sql("INSERT INTO LANRERO_{0}_SIPARIS_S (BASLIK_ID, TUR, SATIR_NO, ITEM_ID, BIRIM_ID, MIKTAR, BIRIM_FIYAT, KDV_ORAN) VALUES (@p0, 11, @p1, @p2, 1, 1000, 10, 20); SELECT SCOPE_IDENTITY()", id, i + 1, m)).ToArray();
            int fis = Sql("INSERT INTO LANRERO_{0}_FBASLIK (FIS_NO, TUR, AMBAR_ID1, TARIH) VALUES ('ATP000001', 5152, 1, @p0); SELECT SCOPE_IDENTITY()", DateTime.Today);
            int lotSatiri = Sql("INSERT INTO LANRERO_{0}_FSATIR (BASLIK_ID, TURU, SIPARIS_SATIR_ID, SIPARIS_BASLIK_ID, ITEM_ID, MIKTAR, SERI_LOT) VALUES (@p0, 51, @p1, @p2, @p3, 1000, 1); SELECT SCOPE_IDENTITY()", fis, satirlar[0], id, malzeme);
            Sql("INSERT INTO LANRERO_{0}_FSATIR (BASLIK_ID, TURU, SIPARIS_SATIR_ID, SIPARIS_BASLIK_ID, ITEM_ID, MIKTAR, SERI_LOT) VALUES (@p0, 51, @p1, @p2, @p3, 1000, 0)", fis, satirlar[1], id, malzeme);
            // Both lot rows hang on lotSatiri. Their MIKTAR of 600 and 400 add up to that line's
            // 1000.
            Sql("INSERT INTO LANRERO_{0}_SERILOT (TURU, SATIR_ID, ITEM_ID, AMBAR_ID, LOT_NO, MIKTAR, BOY, ADET, G_C) VALUES (51, @p0, @p1, 1, 'L-001', 600, 6000, 2, 1), (51, @p0, @p1, 1, 'L-002', 400, 4000, 1, 1)", lotSatiri, malzeme);
            return id;
        }

        [Fact]
        public void AnaMenudenAcilanIadeListesi_AcikIadeleriGosterir()
        {
            // ACIK_MI 2 is the value the receipt save is asserted to leave on the order in the
            // last test, so this second order must stay out of the list.
            int acik = Iade(0, 2, out _), kapali = Iade(2, 2, out _);
            using (var menu = new frmAnaMenu())
            {
                Tikla(menu, "btnIadeYonetim");
                using (var liste = AcikForm<frnIadeYonetim>())
                {
                    var ids = Listelenen(liste);
                    Assert.Contains(acik, ids);
                    Assert.DoesNotContain(kapali, ids);
                }
            }
        }

        [Fact]
        public void IadeKabuleBasla_UstabasiYoksaOnceSecimSonraKabulEkrani()
        {
            int id = Iade(0, null, out _);
            using (var liste = new frnIadeYonetim())
            using (var yanit = new DialogYanitlayici(f => { Alan<GridView>(f, "gridView1").FocusedRowHandle = 0; Tikla(f, "btnSec"); }, f => f.Close()))
            {
                liste.Show();
                Odakla(liste, id);
                Tikla(liste, "btnMalKabuleBasla");
                Assert.StartsWith("frmDepocuSecimi", yanit.Gorulen[0]);
                Assert.StartsWith("frmMalKabulBasla", yanit.Gorulen[1]);
            }
            // DEPOCU_ID was inserted as NULL. IFNULL turns a still-missing value into 0, so this
            // fails unless the choice was stored.
            Assert.NotEqual(0, Sql("SELECT IFNULL(DEPOCU_ID, 0) FROM LANRERO_{0}_SIPARIS_B WHERE ID = @p0", id));
        }

        [Fact]
        public void KabulKaydet_OnaylananSatiriVeLotlariniYazarSiparisiKapatir()
        {
            int id = Iade(0, 2, out int[] satirlar);
            using (var kabul = new AmbarTransferKabul.frmMalKabulBasla(id, DateTime.Today.ToString("dd/MM/yyyy"), "IAD000001", 1))
            {
                kabul.Show();
                // Only the first line, the one with lots, is approved. The second line stays
                // unapproved, so no receipt line may be written for it.
                ButonaBas(Alan<GridView>(kabul, "gridView1"), Odakla(kabul, satirlar[0]), "ONAYLA");
                using (new DialogYanitlayici(Evet, f => f.Close()))
                    Tikla(kabul, "btnKaydet");
            }
            int yeniSatir = Sql("SELECT ID FROM LANRERO_{0}_FSATIR WHERE TURU = 52 AND SIPARIS_SATIR_ID = @p0", satirlar[0]);
            Assert.NotEqual(0, yeniSatir);
            // Both lots of the approved line must be carried onto the new TURU 52 line.
            Assert.Equal(2, Sql("SELECT COUNT(*) FROM LANRERO_{0}_SERILOT WHERE TURU = 52 AND SATIR_ID = @p0 AND LOT_NO IN ('L-001', 'L-002')", yeniSatir));
            Assert.Equal(0, Sql("SELECT COUNT(*) FROM LANRERO_{0}_FSATIR WHERE TURU = 52 AND SIPARIS_SATIR_ID = @p0", satirlar[1]));
            Assert.Equal(2, Sql("SELECT ACIK_MI FROM LANRERO_{0}_SIPARIS_B WHERE ID = @p0", id));
            // Reopened after the receipt, each order line is listed once.
            using (var kabul = new AmbarTransferKabul.frmMalKabulBasla(id, DateTime.Today.ToString("dd/MM/yyyy"), "IAD000001", 1))
            {
                kabul.Show();
                // Both order lines must come back, each exactly once, even though one already has
                // a receipt line.
                Assert.Equal(satirlar, Listelenen(kabul).OrderBy(x => x));
            }
        }
    }
}
