/*
 * Drives frmSevkiyatSorumlusu end to end against a shared database. Each test seeds an order
 * through Siparis (customer, item, KG unit, order line, reservation row and kiosk) and its pieces
 * in KIOKS_HAFIZA, then opens the form, focuses rows with Odakla and presses buttons with Tikla.
 * Any dialog a button raises is answered by a DialogYanitlayici created before the click. Results
 * are checked in the grids read by Liste and in the tables queried after the form is disposed.
 * Credit figures live in a second catalog, valsavio_logo, written through Logo and LogoKarti, and
 * the Veritabani collection keeps these tests from running in parallel with others in it.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using MyLibrary;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using VALSAVIO.Genel;
using VALSAVIO.Model;
using VALSAVIO.SevkiyatSorumlusu;
using VALSAVIO.SevkiyatSorumlusu.ArtikLotPaketleri;
using VALSAVIO.SevkiyatSorumlusu.YoneticiOnayi;
using Xunit;
using static VALSAVIO.Tests.Yardimci;

namespace VALSAVIO.Tests.SevkiyatSorumlusu
{
    /// <summary>
    /// The shipment supervisor's screen frmSevkiyatSorumlusu: its three lists, the kiosk steps, the
    /// credit check against the Logo ERP stand-in (database valsavio_logo) and shipping.
    /// </summary>
    [Collection("Veritabani")]
    public class SevkiyatSorumlusuTestleri
    {
        /// <summary>A manager (TURU 0) of depot 1, whom the approval dialog lists.</summary>
        const int Yonetici = 81;

        public SevkiyatSorumlusuTestleri()
        {
            // xUnit builds a new instance for every test, so this runs before each one; the NOT
            // EXISTS guard makes repeated runs insert the manager only once, and the join on
            // LANRERO_AMBARLAR inserts nothing unless depot 1 exists.
            Sql("INSERT INTO LANRERO_KULLANICILAR (ID, UNVAN, TURU, DURUMU, DEPO_ID) SELECT @p0, 'YÖNETİCİ AYŞE', 0, 1, 1 FROM LANRERO_AMBARLAR WHERE ID = 1 AND NOT EXISTS (SELECT 1 FROM LANRERO_KULLANICILAR WHERE ID = @p0)", Yonetici);
        }

        /// <summary>Runs sql on the Logo stand-in (App.config's connection with database valsavio_logo), as Sql does.</summary>
        static int Logo(string sql, params object[] degerler)
        {
            // Only the Initial Catalog value of the main connection string is swapped, so server
            // and credentials stay those of the main database.
            string cnn = Regex.Replace(clsGenel.MyConnect, "Initial Catalog=[^;]*", "Initial Catalog=valsavio_logo");
            // Parameters are named by position, so the first value is @p0, the second @p1,
            // matching the SQL text.
            var args = degerler.Select((d, i) => new MyConnect.KomutArgumanlari { Parametre = d, ParametreAdi = "@p" + i }).ToArray();
            // The scalar is read as an int, which is how the SCOPE_IDENTITY of an insert comes
            // back as the new key.
            int sonuc = MyConnect.Instance.ExecuteScalar_Int(cnn, sql, CommandType.Text, 60, out MyConnect.Instance.exp, args);
            // Failures are reported through the singleton's exp field rather than thrown, so it is
            // checked here and rethrown to fail the test.
            if (MyConnect.Instance.exp != null) throw MyConnect.Instance.exp;
            return sonuc;
        }

        /// <summary>A Logo card with code kod and its risk figures; returns LOGICALREF.</summary>
        static int LogoKarti(string kod, decimal limit, decimal risk = 0, decimal cek = 0, decimal senet = 0)
        {
            // The card's code is the same code the customer gets in Siparis, which is how the
            // screen's credit check finds the card for that customer.
            int kart = Logo("INSERT INTO LG_001_CLCARD (CODE) VALUES (@p0); SELECT SCOPE_IDENTITY()", kod);
            // The risk row is tied to the card through CLCARDREF, one row per card.
            Logo("INSERT INTO LG_001_01_CLRNUMS (CLCARDREF, ACCRISKLIMIT, ACCRISKTOTAL, CSTCSCIRORISKTOTAL, CSTCSOWNRISKTOTAL) VALUES (@p0, @p1, @p2, @p3, @p4)", kart, limit, risk, cek, senet);
            return kart;
        }

        /// <summary>
        /// A kiosk order (REZERV_TIPI 2) of a new customer whose Logo card has usable limit limit, with
        /// one line of 500 kg at 10 (KDV 20) of a flat bar (304, 10×50, supplier 18, origin 19, a shape
        /// of its own) and its reservation row; a line in process (takip 1) has been taken by a new kiosk.
        /// </summary>
        sealed class Siparis
        {
            /// <summary>
            /// ID is the order header, Satir its single line, Malzeme the item and Kioks the kiosk
            /// created for this order.
            /// </summary>
            public int ID, Satir, Malzeme, Kioks;
            /// <summary>
            /// The lot number is shared by every piece Parca writes, and the lot tests reuse it for
            /// their incoming stock.
            /// </summary>
            public string FisNo = "SIP" + Kisa(), Lot = "L-" + Kisa(), KioksAdi = "KESİM " + Kisa();

            public Siparis(int takip, decimal limit = 100000, bool lot = false)
            {
                // The same code names both the customer and its card in valsavio_logo, linking the
                // two.
                string kod = "C" + Kisa();
                int cari = Sql("INSERT INTO LANRERO_{0}_CARILER (KODU, ACIKLAMASI) VALUES (@p0, 'ACME ÇELİK A.Ş.'); SELECT SCOPE_IDENTITY()", kod);
                LogoKarti(kod, limit);
                // A new shape row per order keeps the item from matching any other item by shape.
                int sekil = Sql("INSERT INTO LANRERO_{0}_KATEGORI (ACIKLAMA) VALUES ('LAMA'); SELECT SCOPE_IDENTITY()");
                // lot sets SERI_LOT, so lot: true makes the item lot-tracked, which the
                // leftover-lot tests need.
                Malzeme = Sql("INSERT INTO LANRERO_{0}_MALZEME (KODU, SERI_LOT, TEDARIKCI_ID, MENSEI_ID, SEKIL_ID, KALITE, YUZEY, EN_ET, CAP_KALINLIK) VALUES (@p0, @p1, 18, 19, @p2, '304', '2B', 50, 10); SELECT SCOPE_IDENTITY()", "MZ" + Kisa(), lot, sekil);
                // A KG unit with both multipliers 1, so a quantity of 500 is 500 kg.
                int birim = Sql("INSERT INTO LANRERO_{0}_MALZEME_BIRIMI (ITEM_ID, KODU, ANABIRIM, CARPAN1, CARPAN2) VALUES (@p0, 'KG', 1, 1, 1); SELECT SCOPE_IDENTITY()", Malzeme);
                // The item's main unit can only be set after the unit row exists, because the unit
                // needs the item's ID first.
                Sql("UPDATE LANRERO_{0}_MALZEME SET ANABIRIM_ID = @p0 WHERE ID = @p1", birim, Malzeme);
                // REZERV_TIPI 2 marks a kiosk order; the customer, order date and delivery date
                // are fixed so the lists show known values.
                ID = Sql("INSERT INTO LANRERO_{0}_SIPARIS_B (FIS_NO, REZERV_TIPI, CARI_ID, AMBAR_ID, BELGE_NO, MUSTERI_SIPARIS_NO, TARIH, TESLIM_TARIHI, KUR) VALUES (@p0, 2, @p1, 1, 'B-1', 'MS-1', @p2, @p2, 'TL'); SELECT SCOPE_IDENTITY()", FisNo, cari, DateTime.Today);
                // The line is worth 500 × 10 = 5000 before KDV; takip goes into KIOKS_TAKIP, 0
                // putting the line in the waiting list and 1 in the in-process list.
                Satir = Sql("INSERT INTO LANRERO_{0}_SIPARIS_S (BASLIK_ID, ITEM_ID, BIRIM_ID, MIKTAR, BIRIM_FIYAT, INDIRIM_TURU, INDIRIM, KDV_ORAN, MUSTERI_STOK_KODU, KIOKS_TAKIP) VALUES (@p0, @p1, @p2, 500, 10, 0, 0, 20, '6000', @p3); SELECT SCOPE_IDENTITY()", ID, Malzeme, birim, takip);
                // The reservation row is keyed by the line's ID and starts at the full 500 kg;
                // shipping lowers it, as the under-limit test shows.
                Sql("INSERT INTO LANRERO_{0}_REZERV_TAKIBI (ID, MIKTAR) VALUES (@p0, 500)", Satir);
                // A kiosk is created for every order, so each test has its own kiosk to assign to.
                Kioks = Sql("INSERT INTO LANRERO_{0}_KIOKS (NAME_) VALUES (@p0); SELECT SCOPE_IDENTITY()", KioksAdi);
                // Only a line in process is bound to the kiosk, with KIOKS_DURUMU 1; the
                // in-process list shows this kiosk's name and the state "İşlemde".
                if (takip == 1)
                    Sql("UPDATE LANRERO_{0}_SIPARIS_S SET KIOKS_ID = @p0, KIOKS_DURUMU = 1 WHERE ID = @p1", Kioks, Satir);
            }

            /// <summary>A piece the kiosk cut from the line (KIOKS_HAFIZA) in state hazir (0 at the kiosk, 1 ready, 2 shipped); returns its ID.</summary>
            public int Parca(decimal kilo, int hazir)
            {
                // Each piece is one item long and its cut length is ten times its kilos, so a 120
                // kg piece is written with length 1200.
                return Sql("INSERT INTO LANRERO_{0}_KIOKS_HAFIZA (SatirID, HaziraAl, LotNo, CikilacakBoy, CikilacakKilo, Adet) VALUES (@p0, @p1, @p2, @p3, @p4, 1); SELECT SCOPE_IDENTITY()", Satir, hazir, Lot, kilo * 10, kilo);
            }

            /// <summary>The line's dispatch-note lines (FSATIR TURU 7).</summary>
            public int IrsaliyeSatirlari()
            {
                // A count of 0 means nothing has been shipped for this line yet.
                return Sql("SELECT COUNT(*) FROM LANRERO_{0}_FSATIR WHERE TURU = 7 AND SIPARIS_SATIR_ID = @p0", Satir);
            }
        }

        /// <summary>
        /// Reads a piece's state back: 0 at the kiosk, 1 ready, 2 shipped.
        /// </summary>
        static int HaziraAl(int parca) { return Sql("SELECT HaziraAl FROM LANRERO_{0}_KIOKS_HAFIZA WHERE ID = @p0", parca); }

        static frmSevkiyatSorumlusu Ac()
        {
            var frm = new frmSevkiyatSorumlusu();
            // The grids are read only after the form has been shown.
            frm.Show();
            return frm;
        }

        /// <summary>The rows of list n (1 waiting, 2 in process, 3 ready, 4 kiosks).</summary>
        static List<T> Liste<T>(frmSevkiyatSorumlusu frm, int n) { return (List<T>)Alan<GridControl>(frm, "gridControl" + n).DataSource; }

        static void Odakla<T>(frmSevkiyatSorumlusu frm, int n, Predicate<T> kosul)
        {
            // The list index is used as the row handle, which holds while the view shows the rows
            // in list order.
            int satir = Liste<T>(frm, n).FindIndex(kosul);
            // Fails the test at once if the wanted row is not in that list, rather than focusing a
            // wrong row.
            Assert.True(satir >= 0);
            Alan<GridView>(frm, "gridView" + n).FocusedRowHandle = satir;
        }

        /// <summary>Ships the ready pieces of order s: focuses one of them and presses SEVK ET.</summary>
        static void SevkEt(Siparis s)
        {
            // The form is disposed as soon as the button has run, so every dialog it raises must
            // already be answered by the caller's DialogYanitlayici.
            using (var frm = Ac())
            {
                Odakla<HazirdaBekleyenler>(frm, 3, x => x.SiparisID == s.ID);
                Tikla(frm, "btnSevkEt");
            }
        }

        /// <summary>Answers frmYoneticiOnayi: ticks the manager and presses ONAY BEKLE.</summary>
        static void OnayIste(Form f)
        {
            var liste = Alan<CheckedListBoxControl>(f, "chkYoneticiListesi");
            // The first column of each listed row is the user's ID.
            var ids = liste.Items.Cast<DataRowView>().Select(r => Convert.ToInt32(r[0])).ToList();
            Assert.DoesNotContain(clsGenel.User.ID, ids); // a storeman is no manager
            // Only the manager seeded by the constructor is ticked before the request is sent.
            liste.SetItemChecked(ids.IndexOf(Yonetici), true);
            Tikla(f, "btnOnayBekle");
        }

        [Fact]
        public void AnaMenudenAcilanEkran_BekleyenIslemdekiVeHazirSatirlariGosterir()
        {
            // One line stays waiting and the other is in process; each should appear in exactly
            // one of the first two lists.
            var bekleyen = new Siparis(0);
            var islemde = new Siparis(1);
            // Two pieces still at the kiosk and two ready ones, so the in-process figures and the
            // ready list can be checked against known sums.
            islemde.Parca(80, 0);
            islemde.Parca(30, 0);
            int hazir = islemde.Parca(120, 1);
            islemde.Parca(20, 1);

            using (var menu = new frmAnaMenu())
            {
                // Opening through the main menu checks the menu button as well; AcikForm then
                // fetches the form that button opened.
                Tikla(menu, "btnSevkiyatSorumlusu");
                using (var frm = AcikForm<frmSevkiyatSorumlusu>())
                {
                    var b = Liste<AtamaBekleyenler>(frm, 1);
                    // The waiting row carries the order number, full quantity 500, length 6000 and
                    // the customer's name.
                    Assert.Contains(b, x => x.SatirID == bekleyen.Satir && x.SiparisNo == bekleyen.FisNo && x.Miktar == 500 && x.Boy == 6000 && x.Musteri == "ACME ÇELİK A.Ş.");
                    Assert.DoesNotContain(b, x => x.SatirID == islemde.Satir);

                    // In process: the kiosk's name and state, the kilos still at the kiosk (80 + 30), and the line less what is ready (120 + 20).
                    var i = Liste<Islemdekiler>(frm, 2).Single(x => x.SatirID == islemde.Satir);
                    Assert.Equal(islemde.KioksAdi, i.IslemeAlan);
                    Assert.Equal("İşlemde", i.IslemDurumu);
                    Assert.Equal(110, i.HazirOlanKilo);
                    Assert.Equal(360, i.Miktar);
                    Assert.DoesNotContain(Liste<Islemdekiler>(frm, 2), x => x.SatirID == bekleyen.Satir);

                    // Only the ready piece of 120 kg is looked up; the 20 kg one is also ready but
                    // is not checked here.
                    var h = Liste<HazirdaBekleyenler>(frm, 3).Single(x => x.HafizaID == hazir);
                    Assert.Equal(islemde.Satir, h.SatirID);
                    Assert.Equal(120, h.Kilo);
                    // The kiosk list holds the order's kiosk, so it can be chosen for assignment.
                    Assert.Contains(Liste<Kioks>(frm, 4), x => x.ID == islemde.Kioks);
                }
            }
        }

        [Fact]
        public void KioskaAta_AtamayiYazarSatirIslemdekilereGecer()
        {
            var s = new Siparis(0);
            using (var frm = Ac())
            {
                // Assignment needs both a focused waiting line and a focused kiosk before the
                // button is pressed.
                Odakla<AtamaBekleyenler>(frm, 1, x => x.SatirID == s.Satir);
                Odakla<Kioks>(frm, 4, x => x.ID == s.Kioks);
                Tikla(frm, "btnKioskaAta");
                Assert.DoesNotContain(Liste<AtamaBekleyenler>(frm, 1), x => x.SatirID == s.Satir);
                Assert.Contains(Liste<Islemdekiler>(frm, 2), x => x.SatirID == s.Satir);
            }
            // Exactly one assignment row for this line and kiosk, so the button writes no
            // duplicates.
            Assert.Equal(1, Sql("SELECT COUNT(*) FROM LANRERO_{0}_KIOKSA_ATANANLAR WHERE SATIR_ID = @p0 AND KIOKS_ID = @p1", s.Satir, s.Kioks));
            // KIOKS_TAKIP 1 is the in-process value, the same one Siparis(1) seeds.
            Assert.Equal(1, Sql("SELECT KIOKS_TAKIP FROM LANRERO_{0}_SIPARIS_S WHERE ID = @p0", s.Satir));
        }

        [Fact]
        public void SatiriKaldir_KaldiraniVeZamaniYazarSatirListelerdenCikar()
        {
            var s = new Siparis(1);
            using (var frm = Ac())
            {
                Odakla<Islemdekiler>(frm, 2, x => x.SatirID == s.Satir);
                Tikla(frm, "btnKaldir");
                Assert.DoesNotContain(Liste<Islemdekiler>(frm, 2), x => x.SatirID == s.Satir);
                Assert.DoesNotContain(Liste<AtamaBekleyenler>(frm, 1), x => x.SatirID == s.Satir);
            }
            // Removal sets KIOKS_TAKIP 3 and stores who removed the line and when; a line in state
            // 3 shows in neither the waiting nor the in-process list.
            Assert.Equal(1, Sql("SELECT COUNT(*) FROM LANRERO_{0}_SIPARIS_S WHERE ID = @p0 AND KIOKS_TAKIP = 3 AND KALDIRAN = 1 AND KALDIRILMA IS NOT NULL", s.Satir));
        }

        [Fact]
        public void HaziraAl_KioskunKestigiParcalarHazirOlurSevkEdilenDegismez()
        {
            var s = new Siparis(1);
            // Two pieces at the kiosk and one already shipped, to show that only state 0 is moved
            // to ready.
            int a = s.Parca(120, 0), b = s.Parca(80, 0), sevkEdilmis = s.Parca(50, 2);
            using (var frm = Ac())
            {
                Odakla<Islemdekiler>(frm, 2, x => x.SatirID == s.Satir);
                Tikla(frm, "btnHaziraAl");
                // The ready list shows the two moved pieces in the order they were cut.
                Assert.Equal(new[] { a, b }, Liste<HazirdaBekleyenler>(frm, 3).Where(x => x.SatirID == s.Satir).Select(x => x.HafizaID));
            }
            // States 1, 1 and 2: the shipped piece keeps its state.
            Assert.Equal(new[] { 1, 1, 2 }, new[] { HaziraAl(a), HaziraAl(b), HaziraAl(sevkEdilmis) });
        }

        [Fact]
        public void SevkEt_LimitAltinda_IrsaliyeYazarParcalarSevkEdilir()
        {
            var s = new Siparis(1);
            // 120 + 80 = 200 kg ready, worth 2400 with KDV, well under the default limit of
            // 100000.
            int a = s.Parca(120, 1), b = s.Parca(80, 1);
            // A second order's ready piece must not be swept into this shipment.
            var baska = new Siparis(1);
            int baskasinin = baska.Parca(100, 1);

            using (var yanit = new DialogYanitlayici())
            {
                SevkEt(s);
                // Under the limit no dialog is raised at all.
                Assert.Empty(yanit.Gorulen);
            }
            // 200 kg × 10 = 2000, KDV 20 % = 400.
            int fis = Sql("SELECT MAX(BASLIK_ID) FROM LANRERO_{0}_FSATIR WHERE TURU = 7 AND SIPARIS_SATIR_ID = @p0", s.Satir);
            // The dispatch header is found through its lines; it must carry the totals of both
            // pieces and be flagged for transfer.
            Assert.Equal(1, Sql("SELECT COUNT(*) FROM LANRERO_{0}_FBASLIK WHERE ID = @p0 AND TUR = 7 AND FIS_NO LIKE 'STI%' AND TOPLAM = 2000 AND KDV_TUTAR = 400 AND NET_ = 2400 AND AKTARILSIN = 1", fis));
            // One dispatch line per shipped piece.
            Assert.Equal(2, s.IrsaliyeSatirlari());
            Assert.Equal(new[] { 2, 2 }, new[] { HaziraAl(a), HaziraAl(b) });
            // The reservation drops by what was shipped: 500 − 200 = 300.
            Assert.Equal(300, Sql("SELECT MIKTAR FROM LANRERO_{0}_REZERV_TAKIBI WHERE ID = @p0", s.Satir));
            // Another order's ready piece stays.
            Assert.Equal(1, HaziraAl(baskasinin));
            Assert.Equal(0, baska.IrsaliyeSatirlari());
        }

        [Fact]
        public void SevkEt_LimitUstunde_YoneticiOnaylayincaDevamEder()
        {
            // Limit 1000 against a shipment of 200 × 10 = 2000 plus 20 % KDV = 2400, so shipping
            // needs approval.
            var s = new Siparis(1, limit: 1000);
            int parca = s.Parca(200, 1);
            bool bekledi = false;
            // The managers' program: approves 1.5 s after the request.
            Action<Form> onaylat = f =>
            {
                OnayIste(f);
                // A Windows Forms timer ticks on the UI thread, so the tick runs while the
                // approval dialog's message loop is waiting.
                var t = new Timer { Interval = 1500 };
                t.Tick += (o, e) =>
                {
                    // Disposing on the first tick makes the approval happen only once.
                    t.Dispose();
                    // Records that, 1.5 s after the request, the dialog is still open and nothing
                    // has been shipped, showing that shipping waited for the answer.
                    bekledi = f.Visible && s.IrsaliyeSatirlari() == 0;
                    // Approves on the newest approval request of this order, for the ticked
                    // manager only.
                    Sql("UPDATE LANRERO_{0}_SEVKIYAT_ONAYLAYICILAR SET ONAY_DURUMU = 1 WHERE U_ID = @p0 AND BASLIK_ID = (SELECT MAX(ID) FROM LANRERO_{0}_SEVKIYAT_ONAYI WHERE SiparisID = @p1)", Yonetici, s.ID);
                };
                t.Start();
            };

            using (var yanit = new DialogYanitlayici(onaylat))
            {
                SevkEt(s);
                // The approval dialog is the only dialog raised on this path.
                Assert.StartsWith("frmYoneticiOnayi", Assert.Single(yanit.Gorulen));
            }
            // Checked only after the form has closed, because the tick runs inside the shipping
            // call.
            Assert.True(bekledi);
            // The request records the card's limit and the shipment's value with KDV, 2400.
            Assert.Equal(1, Sql("SELECT COUNT(*) FROM LANRERO_{0}_SEVKIYAT_ONAYI WHERE SiparisID = @p0 AND KrediLimit = 1000 AND SevkiyatTutari = 2400", s.ID));
            // After approval the single 200 kg piece is shipped on one dispatch line.
            Assert.Equal(1, s.IrsaliyeSatirlari());
            Assert.Equal(2, HaziraAl(parca));
        }

        [Fact]
        public void SevkEt_OnayBeklenirkenVazgecilirse_IrsaliyeYazilmaz()
        {
            var s = new Siparis(1, limit: 1000);
            int parca = s.Parca(200, 1);
            // The request is sent first and then withdrawn, so an approval record exists but is
            // never answered.
            using (var yanit = new DialogYanitlayici(f => { OnayIste(f); Tikla(f, "VAZGEÇ"); }))
            {
                SevkEt(s);
                Assert.Single(yanit.Gorulen);
            }
            // Withdrawing leaves the request row in place.
            Assert.Equal(1, Sql("SELECT COUNT(*) FROM LANRERO_{0}_SEVKIYAT_ONAYI WHERE SiparisID = @p0", s.ID));
            Assert.Equal(0, s.IrsaliyeSatirlari());
            // The piece stays ready and can be shipped later.
            Assert.Equal(1, HaziraAl(parca));
        }

        [Fact]
        public void SevkEt_LogoyaBaglanilamazsa_UyarirIrsaliyeYazmaz()
        {
            var s = new Siparis(1);
            int parca = s.Parca(200, 1);
            // The firm's stored connection is kept so it can be put back.
            string cnn = MyConnect.Instance.ExecuteScalar(clsGenel.MyConnect, "SELECT CNN FROM LANRERO_ENT_PRM_GO WHERE TORMEVIO_FRM_NO = '001'").ToString();
            // An unusable connection string makes the credit lookup fail before any dispatch note
            // is written.
            Sql("UPDATE LANRERO_ENT_PRM_GO SET CNN = 'BOZUK' WHERE TORMEVIO_FRM_NO = '001'");
            try
            {
                using (var yanit = new DialogYanitlayici())
                {
                    SevkEt(s);
                    // The failure surfaces as exactly one message, whose text ends with this
                    // title.
                    Assert.EndsWith(": KULLANICI BİLGİSİ", Assert.Single(yanit.Gorulen));
                }
            }
            finally
            {
                // Restored in finally so later tests in the collection see a working connection
                // even if an assertion above fails.
                Sql("UPDATE LANRERO_ENT_PRM_GO SET CNN = @p0 WHERE TORMEVIO_FRM_NO = '001'", cnn);
            }
            Assert.Equal(0, s.IrsaliyeSatirlari());
            Assert.Equal(1, HaziraAl(parca));
        }

        [Fact]
        public void SevkEt_StokuKalanLotSunulur_SecilenRafaAktarilir()
        {
            // A lot-tracked item, so shipping looks for what stays of the lot afterwards.
            var s = new Siparis(1, lot: true);
            // The lot came in earlier: 1000 kg in depot 1.
            int giris = Sql("INSERT INTO LANRERO_{0}_FBASLIK (FIS_NO, TUR, AMBAR_ID1, TARIH) VALUES (@p0, 1, 1, @p1); SELECT SCOPE_IDENTITY()", "GRS" + Kisa(), DateTime.Today);
            int girisSatiri = Sql("INSERT INTO LANRERO_{0}_FSATIR (BASLIK_ID, TURU, ITEM_ID, AMBAR_ID, MIKTAR, SERI_LOT) VALUES (@p0, 1, @p1, 1, 1000, 1); SELECT SCOPE_IDENTITY()", giris, s.Malzeme);
            Sql("INSERT INTO LANRERO_{0}_SERILOT (TURU, SATIR_ID, ITEM_ID, AMBAR_ID, LOT_NO, MIKTAR, BOY, ADET, G_C) VALUES (1, @p0, @p1, 1, @p2, 1000, 6000, 1, 0)", girisSatiri, s.Malzeme, s.Lot);
            // Shipping 200 kg of the 1000 kg lot leaves 800 kg to offer.
            s.Parca(200, 1);

            List<clsArtikLotModal> sunulan = null;
            using (var yanit = new DialogYanitlayici(Sonra(f =>
            {
                sunulan = ((frmArtikLotPaketleri)f).ArtikLotlar.ToList();
                var gv = Alan<GridView>(f, "gridView1");
                // Ticking the third column of the first row selects that lot for return to the
                // rack.
                gv.SetRowCellValue(0, gv.Columns[2], true);
                Tikla(f, "btnSecilenleriRafaAktar");
            }), Evet))
            {
                SevkEt(s);
                // The leftover-lot dialog is the first one raised.
                Assert.StartsWith("frmArtikLotPaketleri", yanit.Gorulen[0]);
            }

            var lot = Assert.Single(sunulan);
            Assert.Equal(s.Lot, lot.LotNo);
            // The offered amount is the lot's stock less the shipped piece: 1000 − 200 = 800.
            Assert.Equal(800, lot.Miktar);
            // The leftover leaves its lot on a scrap slip and comes back on a transfer-in slip under the fixed lot.
            Assert.Equal(1, Sql("SELECT COUNT(*) FROM LANRERO_{0}_SERILOT AS SL INNER JOIN LANRERO_{0}_FSATIR AS FS ON SL.SATIR_ID = FS.ID INNER JOIN LANRERO_{0}_FBASLIK AS FB ON FS.BASLIK_ID = FB.ID WHERE FB.TUR = 5 AND FB.FIS_NO LIKE 'FRF%' AND SL.LOT_NO = @p0 AND SL.MIKTAR = 800", s.Lot));
            // The original lot is then empty: 1000 in, 200 shipped, 800 written off on the scrap
            // slip.
            Assert.Equal(0, Sql("SELECT SUM([ANA MİKTAR]) FROM LotListesi{0} WHERE ITEM_ID = @p0 AND LOT_NO = @p1", s.Malzeme, s.Lot));
            // The 800 kg is back in stock under the fixed lot number on an incoming entry.
            Assert.Equal(800, Sql("SELECT SUM([ANA MİKTAR]) FROM LotListesi{0} WHERE ITEM_ID = @p0 AND LOT_NO = '1122334455' AND TUR = 1", s.Malzeme));
        }

        [Fact]
        public void SevkEt_ArtikKartiBulunmayanLot_KendiUrunuyleRafaDoner()
        {
            var s = new Siparis(1, lot: true);
            // No card of supplier 18 and origin 19 has this item's quality, size and shape.
            Sql("UPDATE LANRERO_{0}_MALZEME SET TEDARIKCI_ID = 17 WHERE ID = @p0", s.Malzeme);
            int giris = Sql("INSERT INTO LANRERO_{0}_FBASLIK (FIS_NO, TUR, AMBAR_ID1, TARIH) VALUES (@p0, 1, 1, @p1); SELECT SCOPE_IDENTITY()", "GRS" + Kisa(), DateTime.Today);
            int girisSatiri = Sql("INSERT INTO LANRERO_{0}_FSATIR (BASLIK_ID, TURU, ITEM_ID, AMBAR_ID, MIKTAR, SERI_LOT) VALUES (@p0, 1, @p1, 1, 1000, 1); SELECT SCOPE_IDENTITY()", giris, s.Malzeme);
            Sql("INSERT INTO LANRERO_{0}_SERILOT (TURU, SATIR_ID, ITEM_ID, AMBAR_ID, LOT_NO, MIKTAR, BOY, ADET, G_C) VALUES (1, @p0, @p1, 1, @p2, 1000, 6000, 1, 0)", girisSatiri, s.Malzeme, s.Lot);
            s.Parca(200, 1);

            // The dialog is answered as in the previous test: first row ticked, then sent to the
            // rack.
            using (new DialogYanitlayici(Sonra(f =>
            {
                Alan<GridView>(f, "gridView1").SetRowCellValue(0, Alan<GridView>(f, "gridView1").Columns[2], true);
                Tikla(f, "btnSecilenleriRafaAktar");
            }), Evet))
                SevkEt(s);

            // The leftover still returns 800 kg under the fixed lot, and on the order's own item,
            // since no other card was found.
            Assert.Equal(800, Sql("SELECT SUM([ANA MİKTAR]) FROM LotListesi{0} WHERE ITEM_ID = @p0 AND LOT_NO = '1122334455' AND TUR = 1", s.Malzeme));
        }

        [Fact]
        public void LogoCariBakiye_KullanilabilirLimitVeBakiyeLogoTablolarindan()
        {
            string kod = "C" + Kisa();
            // Limit 10000 with a risk total of 3000, of which 500 is cheques and 500 notes.
            int kart = LogoKarti(kod, limit: 10000, risk: 3000, cek: 500, senet: 500);
            // Counted: total type 1, branches -1 and 0; not counted: type 2, branch 1.
            Logo("INSERT INTO LG_001_01_CLTOTFIL (CARDREF, TOTTYP, MONTH_, BRANCH, DEBIT, CREDIT) VALUES (@p0, 1, 1, -1, 5000, 2000), (@p0, 1, 2, 0, 1000, 0), (@p0, 2, 1, 0, 999, 0), (@p0, 1, 3, 1, 777, 0)", kart);

            // The Logo parameters must load before LogoCariBakiye can query the card.
            Assert.True(clsCariler.Instance.LogoParametreleri());
            // The balance is debit less credit over counted rows: 5000 + 1000 − 2000 = 4000; 8000
            // is the usable limit derived from the card's figures.
            Assert.Equal(Tuple.Create(8000m, 4000m), clsCariler.Instance.LogoCariBakiye(kod));
            // A code with no card gives zero limit and zero balance rather than an error.
            Assert.Equal(Tuple.Create(0m, 0m), clsCariler.Instance.LogoCariBakiye("YOK" + Kisa()));
        }

        [Fact]
        public void SevkiyataHazirlar_ToplamKdvVeNet_YuzdeVeTutarIndirimiyle()
        {
            var fis = new SevkiyataHazirlar
            {
                Satirlar = new List<HazirdaBekleyenler>
                {
                    // 10 × 5 = 50 less 10 % = 45, KDV 20 % = 9.
                    new HazirdaBekleyenler { Kilo = 10, BirimFiyat = 5, IndirimTuru = true, Indirim = 10, KdvOran = 20 },
                    // 10 × 5 = 50 less 10 = 40, KDV 10 % = 4.
                    new HazirdaBekleyenler { Kilo = 10, BirimFiyat = 5, IndirimTuru = false, Indirim = 10, KdvOran = 10 },
                }
            };
            // 45 + 40 = 85, the total after line discounts.
            Assert.Equal(85, fis.Toplam);
            // With no discount on the whole slip, the grand total equals the total.
            Assert.Equal(85, fis.GenelToplam);
            // 9 + 4 = 13, the KDV of each line on its discounted amount.
            Assert.Equal(13, fis.KdvToplam);
            // Net is the grand total plus KDV: 85 + 13 = 98.
            Assert.Equal(98, fis.Net);
        }
    }
}
