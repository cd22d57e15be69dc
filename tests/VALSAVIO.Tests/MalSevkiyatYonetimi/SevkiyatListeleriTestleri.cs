/*
 * Tests the shipment list and the transfer list end to end. For each test, the constructor seeds a
 * lot-tracked material with shape, origin and supplier, plus a customer in a city; helpers insert
 * orders and slips with SQL, and each test opens a list, focuses an order and presses a button.
 * DialogYanitlayici handlers answer the windows the button opens, in order, and its Gorulen list
 * records which windows appeared. The print tests capture the report from the preview and compare
 * its header and line tables with what the seeded rows should print, under a firm setting supplied
 * by the theory and restored afterwards.
 */
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraReports.UI;
using MyLibrary;
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using VALSAVIO.Genel;
using VALSAVIO.MalSevkiyatYonetimi;
using Xunit;
using static VALSAVIO.Tests.Yardimci;

namespace VALSAVIO.Tests.MalSevkiyatYonetimi
{
    /// <summary>The shipment list (sales orders, TUR 1) and the transfer list (TUR 12), their buttons and the slips they print.</summary>
    [Collection("Veritabani")]
    public class SevkiyatListeleriTestleri
    {
        /// <summary>
        /// These are set by the constructor. xUnit builds a new instance for every test, so each
        /// test gets its own material, customer and supplier.
        /// </summary>
        readonly int malzeme, cari, tedarikci;

        public SevkiyatListeleriTestleri()
        {
            Depocular();
            // The category texts come back on the printed slips as shape, origin and supplier.
            int sekil = Kategori("YUVARLAK"), mensei = Kategori("TÜRKİYE");
            tedarikci = Kategori("ÇELİK A.Ş.");
            // The supplier's text prints on every slip row, and the Ø50 and 10 print as diameter
            // and width.
            malzeme = Sql("INSERT INTO LANRERO_{0}_MALZEME (KODU, KALITE, YUZEY, CAP_KALINLIK, EN_ET, SERI_LOT, DURUMU, SEKIL_ID, MENSEI_ID, TEDARIKCI_ID) VALUES (@p0, 'S235', 'HADDE', 50, 10, 1, 1, @p1, @p2, @p3); SELECT SCOPE_IDENTITY()", "MZ" + Kisa(), sekil, mensei, tedarikci);
            int il = Sql("INSERT INTO LANRERO_ILLER (ACIKLAMASI) VALUES ('İZMİR'); SELECT SCOPE_IDENTITY()");
            // The name, address, phone and city are what the list columns and the printed headers
            // are checked against.
            cari = Sql("INSERT INTO LANRERO_{0}_CARILER (ACIKLAMASI, ADRES, TELEFON1, IL_ID) VALUES ('ÖRNEK METAL', 'SANAYİ SİT. 5', '0232 555 00 00', @p0); SELECT SCOPE_IDENTITY()", il);
        }

        static int Kategori(string ad) { return Sql("INSERT INTO LANRERO_{0}_KATEGORI (ACIKLAMA) VALUES (@p0); SELECT SCOPE_IDENTITY()", ad); }

        /// <summary>An order of type tur (1 sale, 12 transfer request) from depot 1, added by USTA ALİ, with one line of 10; returns its ID.</summary>
        int Siparis(int tur, out int satir, int personel = 1, int acikMi = 0, int? depocu = 2, int? ambar2 = null)
        {
            // The adder, user 2, prints on the slip headers, and PERSONEL_MESAJI prints as the
            // notes. personel is the personnel the order is given to, depocu its storeman, and
            // acikMi 1 closes the order.
            int id = Sql("INSERT INTO LANRERO_{0}_SIPARIS_B (FIS_NO, TUR, AMBAR_ID, AMBAR2, TARIH, CARI_ID, EKLEYEN_ID, PERSONEL_MESAJI, DEPO_PERSONELI, DEPOCU_ID, ACIK_MI) VALUES (@p0, @p1, 1, @p2, @p3, @p4, 2, 'ÖĞLEDEN ÖNCE', @p5, @p6, @p7); SELECT SCOPE_IDENTITY()",
                "SIP" + Kisa(), tur, ambar2, DateTime.Today, cari, personel, depocu, acikMi);
            // Every order gets one line of 10 of the test material in unit 1.
            satir = Sql("INSERT INTO LANRERO_{0}_SIPARIS_S (BASLIK_ID, TUR, ITEM_ID, BIRIM_ID, MIKTAR) VALUES (@p0, @p1, @p2, 1, 10); SELECT SCOPE_IDENTITY()", id, tur, malzeme);
            return id;
        }

        /// <summary>
        /// This overload creates the same order with no AMBAR2 and discards the line ID.
        /// </summary>
        int Siparis(int tur, int personel = 1, int acikMi = 0, int? depocu = 2) { return Siparis(tur, out _, personel, acikMi, depocu); }

        /// <summary>A slip of type tur (7 = dispatch note) carrying miktar of the order line; returns the header ID, fsatir its line.</summary>
        int Irsaliye(int siparis, int satir, double miktar, out int fsatir, int tur = 7)
        {
            // GONDERI_ZAMANI is today at 14:30, the send time the dispatch slip header prints.
            int fis = Sql("INSERT INTO LANRERO_{0}_FBASLIK (FIS_NO, TUR, CARI_ID, TARIH, GONDERI_ZAMANI) VALUES (@p0, @p1, @p2, @p3, @p4); SELECT SCOPE_IDENTITY()",
                "STI" + Kisa(), tur, cari, DateTime.Today, DateTime.Today.AddHours(14.5));
            // The slip line refers to both the order line and the order header and carries the
            // shipped miktar.
            fsatir = Sql("INSERT INTO LANRERO_{0}_FSATIR (BASLIK_ID, TURU, SIPARIS_SATIR_ID, SIPARIS_BASLIK_ID, ITEM_ID, MIKTAR) VALUES (@p0, @p1, @p2, @p3, @p4, @p5); SELECT SCOPE_IDENTITY()", fis, tur, satir, siparis, malzeme, miktar);
            return fis;
        }

        int Irsaliye(int siparis, int satir, double miktar, int tur = 7) { return Irsaliye(siparis, satir, miktar, out _, tur); }

        /// <summary>FIS_NO of row id of the firm's table tablo (FBASLIK, SIPARIS_B).</summary>
        static string FisNo(int id, string tablo = "FBASLIK") { return MyConnect.Instance.ExecuteScalar(clsGenel.MyConnect, "SELECT FIS_NO FROM LANRERO_" + clsGenel.User.firmaBilgileri.FirmaKodu + "_" + tablo + " WHERE ID = " + id).ToString(); }

        /// <summary>The list of order type tur, opened and shown as the main menu does.</summary>
        static Form Liste(int tur)
        {
            // Only tur 1 opens the shipment list; any other value opens the transfer list.
            Form liste = tur == 1 ? new frmMalSevkiyatListesi() : (Form)new frmAmbarTransfer();
            liste.Show();
            return liste;
        }

        /// <summary>Answers a report preview: hands over the report shown and closes the window.</summary>
        static Action<Form> Rapor(Action<XtraReport> al)
        {
            // The preview's Report member is passed to al before the window is closed.
            return f => { al(Alan<XtraReport>(f, "Report")); f.Close(); };
        }

        static string[] Satirlar(DataTable dt)
        {
            // Drops the first column, the row number, which is checked separately, joins the rest
            // with '|' and sorts, so rows compare regardless of the order the report built them.
            return dt.Rows.Cast<DataRow>().Select(r => string.Join("|", r.ItemArray.Skip(1))).OrderBy(s => s).ToArray();
        }

        [Fact]
        public void AnaMenudenSevkiyatListesi_KullanicininSevkiBitmemisAcikSatisSiparisleriniGosterir()
        {
            // Three orders of 10 are created: one with nothing shipped, one with 4 shipped, and
            // one with 6 + 4 = 10 shipped, so only the last is fully shipped.
            int acik = Siparis(1), kismi = Siparis(1, out int s1), tamami = Siparis(1, out int s2);
            Irsaliye(kismi, s1, 4);
            Irsaliye(tamami, s2, 6);
            Irsaliye(tamami, s2, 4);
            // A second line of the same 10 not shipped, next to a fully shipped one; a line shipped only by a cancelled note.
            int ikiSatirli = Siparis(1, out int s3), iptalli = Siparis(1, out int s4);
            Irsaliye(ikiSatirli, s3, 10);
            Sql("INSERT INTO LANRERO_{0}_SIPARIS_S (BASLIK_ID, TUR, ITEM_ID, BIRIM_ID, MIKTAR) VALUES (@p0, 1, @p1, 1, 10)", ikiSatirli, malzeme);
            Sql("UPDATE LANRERO_{0}_FBASLIK SET IPTAL_EDEN = 1 WHERE ID = @p0", Irsaliye(iptalli, s4, 10));
            // Left out of the list are an order given to personnel 2, a closed order, and a
            // transfer request.
            int baskasinin = Siparis(1, personel: 2), kapali = Siparis(1, acikMi: 1), transfer = Siparis(12);
            using (var menu = new frmAnaMenu())
            {
                Tikla(menu, "btnMalSevkiyat");
                // The menu button opens the list itself, so the test picks up the open form of
                // that type.
                using (var liste = AcikForm<frmMalSevkiyatListesi>())
                {
                    var ids = Listelenen(liste);
                    Assert.Contains(acik, ids);
                    Assert.Contains(kismi, ids);
                    Assert.Contains(ikiSatirli, ids);
                    Assert.Contains(iptalli, ids);
                    Assert.Empty(ids.Intersect(new[] { tamami, baskasinin, kapali, transfer }));
                    var gv = Alan<GridView>(liste, "gridView1");
                    // Odakla returns the order's grid row, whose customer and city columns are
                    // checked.
                    int satir = Odakla(liste, acik);
                    Assert.Equal("ÖRNEK METAL", gv.GetRowCellValue(satir, gv.Columns[3]));
                    Assert.Equal("İZMİR", gv.GetRowCellValue(satir, gv.Columns[4]));

                    int yeni = Siparis(1);
                    // After btnYenile reloads the list, the order added meanwhile must appear.
                    Tikla(liste, "btnYenile");
                    Assert.Contains(yeni, Listelenen(liste));
                }
            }
        }

        [Fact]
        public void AnaMenudenAmbarTransfer_TransferTalepleriniTalepEdenVeEdilenDepoylaGosterir()
        {
            string depo = "ŞUBE " + Kisa();
            // A second depot serves as the requested one. The suffix on its name makes the
            // assertion match this test's row.
            int ambar2 = Sql("INSERT INTO LANRERO_AMBARLAR (KODU, ACIKLAMASI) VALUES ('02', @p0); SELECT SCOPE_IDENTITY()", depo);
            int talep = Siparis(12, out _, ambar2: ambar2), satis = Siparis(1), kapali = Siparis(12, acikMi: 1);
            using (var menu = new frmAnaMenu())
            {
                Tikla(menu, "btnAmbarTransfer");
                using (var liste = AcikForm<frmAmbarTransfer>())
                {
                    var ids = Listelenen(liste);
                    Assert.Contains(talep, ids);
                    Assert.DoesNotContain(satis, ids);
                    Assert.DoesNotContain(kapali, ids);
                    var gv = Alan<GridView>(liste, "gridView1");
                    int satir = Odakla(liste, talep);
                    // Column 3 shows depot 1, the one the order was made from, and column 4 the
                    // AMBAR2 depot.
                    Assert.Equal("MERKEZ DEPO", gv.GetRowCellValue(satir, gv.Columns[3]));
                    Assert.Equal(depo, gv.GetRowCellValue(satir, gv.Columns[4]));
                }
            }
        }

        [Theory, InlineData(1), InlineData(12)]
        public void Reddet_IptaliYazarVeSiparisListedenCikar(int tur)
        {
            int id = Siparis(tur);
            using (var liste = Liste(tur))
            using (new DialogYanitlayici(f => { Alan<TextBox>(f, "txtIptalSebebi").Text = "MÜŞTERİ VAZGEÇTİ"; Tikla(f, "btnTamam"); }))
            {
                Odakla(liste, id);
                Tikla(liste, "btnReddet");
                Assert.DoesNotContain(id, Listelenen(liste));
            }
            // The order now carries a cancel record: canceller 1, the typed reason, today's date
            // and a non-zero time.
            Assert.Equal(1, Sql("SELECT COUNT(*) FROM LANRERO_{0}_SIPARIS_B WHERE ID = @p0 AND IPTAL_EDEN = 1 AND IPTAL_NEDENI = 'MÜŞTERİ VAZGEÇTİ' AND DATE(IPTAL_TARIHI) = CURDATE() AND IPTAL_SAATI > 0", id));
        }

        [Theory, InlineData(1), InlineData(12)]
        public void UstabasiSec_SecilenDepocuyuYazarVeListedeGosterir(int tur)
        {
            int id = Siparis(tur, depocu: 2);
            using (var liste = Liste(tur))
            using (new DialogYanitlayici(f => { Odakla(f, 3); Tikla(f, "btnSec"); }))
            {
                Odakla(liste, id);
                Tikla(liste, "btnUstaabasiSec");
                var gv = Alan<GridView>(liste, "gridView1");
                // The storeman column is 6 on the shipment list and 7 on the transfer list.
                Assert.Equal("USTA VELİ", gv.GetRowCellValue(Odakla(liste, id), gv.Columns[tur == 1 ? 6 : 7]));
            }
            // The choice is also written to the order.
            Assert.Equal(3, Sql("SELECT DEPOCU_ID FROM LANRERO_{0}_SIPARIS_B WHERE ID = @p0", id));
        }

        [Theory, InlineData(1), InlineData(12)]
        public void SevkiyatiAktar_SiparisiBaskaPersoneleVerirVeListedenCikar(int tur)
        {
            int id = Siparis(tur);
            using (var liste = Liste(tur))
            using (var yanit = new DialogYanitlayici(f => { Odakla(f, 3); Tikla(f, "btnAktar"); }))
            {
                Odakla(liste, id);
                Tikla(liste, "btnSevkiyatiAktar");
                // Exactly one window appears, the transfer dialog.
                Assert.Equal("frmSevkiyatAktar: SEVKİYATI AKTAR", yanit.Gorulen.Single());
                Assert.DoesNotContain(id, Listelenen(liste));
            }
            // The order now belongs to personnel 3, so it leaves the list of personnel 1.
            Assert.Equal(3, Sql("SELECT DEPO_PERSONELI FROM LANRERO_{0}_SIPARIS_B WHERE ID = @p0", id));
        }

        [Theory, InlineData(1), InlineData(12)]
        public void Basla_KapanmisSipariste_UyarirSevkiyatEkraniAcmazVeListedenCikarir(int tur)
        {
            int id = Siparis(tur);
            using (var liste = Liste(tur))
            using (var yanit = new DialogYanitlayici())
            {
                // The order is closed after the list has loaded, so it is still listed when BAŞLA
                // is pressed.
                Sql("UPDATE LANRERO_{0}_SIPARIS_B SET ACIK_MI = 1 WHERE ID = @p0", id);
                Odakla(liste, id);
                Tikla(liste, "btnMalKabuleBasla");
                // Only an information message appears, and the shipment screen does not open.
                Assert.EndsWith(": KULLANICI BİLGİSİ", yanit.Gorulen.Single());
                Assert.DoesNotContain(id, Listelenen(liste));
            }
        }

        /// <summary>
        /// An order without a storeman: with several active storemen the shipment list asks for one;
        /// with exactly one it writes that one itself; the transfer list asks either way. Then the
        /// shipment screen opens.
        /// </summary>
        [Fact]
        public void Basla_UstabasiYoksa_OnceSecilirYaDaTekDepocuYazilirSonraSevkiyatEkrani()
        {
            int secilen = Siparis(1, depocu: null);
            using (var liste = Liste(1))
            using (var yanit = new DialogYanitlayici(f => { Odakla(f, 3); Tikla(f, "btnSec"); }, f => f.Close()))
            {
                Odakla(liste, secilen);
                Tikla(liste, "btnMalKabuleBasla");
                Assert.Equal(new[] { "frmDepocuSecimi: USTABAŞI SEÇİMİ", "frmMalSevkiyatBasla: MAL SEVKİYATINA BAŞLA" }, yanit.Gorulen);
            }
            Assert.Equal(3, Sql("SELECT DEPOCU_ID FROM LANRERO_{0}_SIPARIS_B WHERE ID = @p0", secilen));

            int tek = Siparis(1, depocu: null), transfer = Siparis(12, depocu: null);
            // These are the IDs of every other active TURU 5 user, so deactivating them leaves
            // user 3 as the only active one.
            var kapatilan = MyConnect.Instance.ExecuteReader(clsGenel.MyConnect, "SELECT ID FROM LANRERO_KULLANICILAR WHERE TURU = 5 AND DURUMU = 1 AND ID <> 3")
                .Rows.Cast<DataRow>().Select(r => r[0].ToString()).ToArray();
            try
            {
                // The users are deactivated inside try so that finally reactivates exactly these
                // IDs.
                Sql("UPDATE LANRERO_KULLANICILAR SET DURUMU = 0 WHERE ID IN (" + string.Join(",", kapatilan) + ")");
                using (var liste = Liste(1))
                using (var yanit = new DialogYanitlayici())
                {
                    Odakla(liste, tek);
                    Tikla(liste, "btnMalKabuleBasla");
                    // With a single storeman there is no picker, and the shipment screen is the
                    // only window.
                    Assert.Equal("frmMalSevkiyatBasla: MAL SEVKİYATINA BAŞLA", yanit.Gorulen.Single());
                }
                Assert.Equal(3, Sql("SELECT DEPOCU_ID FROM LANRERO_{0}_SIPARIS_B WHERE ID = @p0", tek));

                // The transfer list still shows the picker even with a single storeman.
                using (var liste = Liste(12))
                using (var yanit = new DialogYanitlayici(f => { Odakla(f, 3); Tikla(f, "btnSec"); }))
                {
                    Odakla(liste, transfer);
                    Tikla(liste, "btnMalKabuleBasla");
                    Assert.Equal(new[] { "frmDepocuSecimi: USTABAŞI SEÇİMİ", "frmMalSevkiyatBasla: MAL SEVKİYATINA BAŞLA" }, yanit.Gorulen);
                }
                Assert.Equal(3, Sql("SELECT DEPOCU_ID FROM LANRERO_{0}_SIPARIS_B WHERE ID = @p0", transfer));
            }
            finally
            {
                Sql("UPDATE LANRERO_KULLANICILAR SET DURUMU = 1 WHERE ID IN (" + string.Join(",", kapatilan) + ")");
            }
        }

        /// <summary>
        /// No dispatch note: a message and nothing printed. Several: the picker lists the order's type-7
        /// notes only; VAZGEÇ prints nothing, SEÇ returns the chosen note, which is printed.
        /// </summary>
        [Fact]
        public void SevkiyatFisiniYazdir_IrsaliyeYoksaMesaj_BirdenFazlaysaSecilenIrsaliyeBasilir()
        {
            var onceki = clsGenel.SecilenFirma;
            clsGenel.SecilenFirma = clsGenel.FirmaSecimi.welleto;
            try
            {
                int sevkiyatsiz = Siparis(1), siparis = Siparis(1, out int satir);
                int birinci = Irsaliye(siparis, satir, 3), ikinci = Irsaliye(siparis, satir, 3);
                // A type-5 slip on the same order must not be offered in the picker.
                Irsaliye(siparis, satir, 1, tur: 5);
                using (var liste = Liste(1))
                {
                    using (var yanit = new DialogYanitlayici())
                    {
                        Odakla(liste, sevkiyatsiz);
                        Tikla(liste, "btnSevkiyatFisiniYazdir");
                        // For an order with no dispatch note, only a message appears.
                        Assert.EndsWith(": KULLANICI BİLGİSİ", yanit.Gorulen.Single());
                    }

                    Odakla(liste, siparis);
                    // VAZGEÇ closes the picker, and no preview follows.
                    using (var yanit = new DialogYanitlayici(f => Tikla(f, "btnVazgec")))
                    {
                        Tikla(liste, "btnSevkiyatFisiniYazdir");
                        Assert.Equal("frmIrsaliyeSecimi: İRSALİYE SEÇİMİ", yanit.Gorulen.Single());
                    }

                    frmIrsaliyeSecimi secim = null;
                    XtraReport rapor = null;
                    using (new DialogYanitlayici(f =>
                    {
                        secim = (frmIrsaliyeSecimi)f;
                        // The picker lists the two type-7 notes, in this order.
                        Assert.Equal(new[] { birinci, ikinci }, Listelenen(f));
                        Odakla(f, ikinci);
                        Tikla(f, "btnSec");
                    }, Rapor(r => rapor = r)))
                        Tikla(liste, "btnSevkiyatFisiniYazdir");
                    // The picker exposes the chosen note's ID.
                    Assert.Equal(ikinci, secim.ID);
                    // The printed header's FisNo is the second note's number.
                    Assert.Equal(FisNo(ikinci), ((rptTelritroSevkiyatFisi)rapor).dtsSiparisBasimi1.dtSiparis.Rows[0]["FisNo"]);
                }
            }
            finally { clsGenel.SecilenFirma = onceki; }
        }

        /// <summary>
        /// The order's one dispatch note, printed from the list: welleto gets the Telritro layout, sydefen
        /// the Peldanex one, both with the note's header and one line per lot record; any other firm
        /// prints nothing.
        /// </summary>
        [Theory]
        [InlineData(clsGenel.FirmaSecimi.welleto, typeof(rptTelritroSevkiyatFisi))]
        [InlineData(clsGenel.FirmaSecimi.sydefen, typeof(rptPeldanexSevkiyatFisi))]
        [InlineData(clsGenel.FirmaSecimi.Tallalio, null)]
        public void SevkiyatFisi_FirmaDuzenindeIrsaliyeBasliginiVeLotSatirlariniAlir(clsGenel.FirmaSecimi firma, Type duzen)
        {
            int siparis = Siparis(1, out int satir);
            // The note carries 5 of the order line, and fsatir is the line the lot records below
            // attach to.
            int fis = Irsaliye(siparis, satir, 5, out int fsatir);
            string lot1 = "L1-" + Kisa(), lot2 = "L2-" + Kisa(), lot3 = "L3-" + Kisa();
            // Lot 1 came in at 6000 mm; the note takes 2 x 1000 mm of it. Lot 2 has no entry record.
            // Lot 3 has only entry records (its record on the note too): its whole 2000 mm is left.
            Sql("INSERT INTO LANRERO_{0}_SERILOT (TURU, SATIR_ID, ITEM_ID, LOT_NO, MIKTAR, BOY, ADET, G_C) VALUES (1, 0, @p0, @p1, 900, 6000, 1, 0)", malzeme, lot1);
            // G_C 1 marks what the note takes out, which for lot 1 is 2 × 1000 mm. Lot 2's ADET is
            // NULL and prints as 1.
            Sql("INSERT INTO LANRERO_{0}_SERILOT (TURU, SATIR_ID, ITEM_ID, LOT_NO, MIKTAR, BOY, ADET, G_C) VALUES (7, @p0, @p1, @p2, 150, 1000, 2, 1), (7, @p0, @p1, @p3, 40, 500, NULL, 1), (7, @p0, @p1, @p4, 60, 2000, 1, 0)", fsatir, malzeme, lot1, lot2, lot3);
            // A second line of the note without lot records prints its own quantity.
            Sql("INSERT INTO LANRERO_{0}_FSATIR (BASLIK_ID, TURU, ITEM_ID, MIKTAR) VALUES (@p0, 7, @p1, 70)", fis, malzeme);

            var onceki = clsGenel.SecilenFirma;
            clsGenel.SecilenFirma = firma;
            XtraReport rapor = null;
            try
            {
                using (var liste = Liste(1))
                using (var yanit = new DialogYanitlayici(Rapor(x => rapor = x)))
                {
                    Odakla(liste, siparis);
                    Tikla(liste, "btnSevkiyatFisiniYazdir");
                    // The firm case with no layout prints nothing, so no window is seen.
                    Assert.Equal(duzen == null ? 0 : 1, yanit.Gorulen.Count);
                }
            }
            finally { clsGenel.SecilenFirma = onceki; }
            // When no layout is expected there is nothing more to check.
            if (duzen == null) return;

            Assert.IsType(duzen, rapor);
            // This cast succeeds for both layouts, so the second layout's report type derives from
            // this one.
            var r = (rptTelritroSevkiyatFisi)rapor;
            Assert.Equal("DEPO SORUMLUSU", r.lblDepocu.Text);
            Assert.Equal("ÖĞLEDEN ÖNCE", r.lblNotlar.Text);
            var baslik = r.dtsSiparisBasimi1.dtSiparis.Rows.Cast<DataRow>().Single();
            // The header holds the note number, the date, the customer, address and phone, the
            // order's adder and the note's 14:30 send time.
            Assert.Equal(new object[] { FisNo(fis), DateTime.Today, "ÖRNEK METAL", "SANAYİ SİT. 5", "0232 555 00 00", "USTA ALİ", DateTime.Today.AddHours(14.5) },
                baslik.ItemArray.Take(7));
            // Four rows are numbered 1 to 4: the three lots of the first line and the lot-less
            // second line.
            Assert.Equal(new[] { 1, 2, 3, 4 }, r.dtsSiparisBasimi1.dtSatir.Rows.Cast<DataRow>().Select(s => (int)s["Satir"]).OrderBy(s => s));
            // Lot 1 leaves 6000 − 2 × 1000 = 4000, lot 2 with no entry record leaves 0, and the
            // plain line prints length 0, its 70, no lot and a count of 1.
            Assert.Equal(new[]
            {
                $"YUVARLAK|S235|HADDE|TÜRKİYE|50|10|1000|150|ÇELİK A.Ş.|{lot1}|4000|2|0",
                $"YUVARLAK|S235|HADDE|TÜRKİYE|50|10|500|40|ÇELİK A.Ş.|{lot2}|0|1|0",
                $"YUVARLAK|S235|HADDE|TÜRKİYE|50|10|2000|60|ÇELİK A.Ş.|{lot3}|2000|1|0",
                "YUVARLAK|S235|HADDE|TÜRKİYE|50|10|0|70|ÇELİK A.Ş.||0|1|0",
            }.OrderBy(s => s), Satirlar(r.dtsSiparisBasimi1.dtSatir));
        }

        /// <summary>
        /// The order slip from the list: welleto gets the Telritro layout, any other firm the Peldanex one;
        /// a lot-tracked line prints one row per lot reference (the lot left: welleto less cut x count, the
        /// other layout less one cut), a plain line one row.
        /// </summary>
        [Theory]
        [InlineData(clsGenel.FirmaSecimi.welleto, typeof(rptTelritroSiparisFisi), 3000, 4000)]
        [InlineData(clsGenel.FirmaSecimi.Tallalio, typeof(rptPeldanexSiparisFisi), 5000, 3500)]
        public void SiparisFisi_FirmaDuzenindeSiparisBasliginiVeSatirlariniAlir(clsGenel.FirmaSecimi firma, Type duzen, double kalan1, double kalan2)
        {
            int siparis = Siparis(1, out int satir);
            // The line's cut count of 4 is what lot 2's row prints, because that reference's ADET
            // is 0.
            Sql("UPDATE LANRERO_{0}_SIPARIS_S SET CIKILACAK_BOY_ADEDI = 4 WHERE ID = @p0", satir);
            string lot1 = "L1-" + Kisa(), lot2 = "L2-" + Kisa();
            // Lot 1 is cut at 1000 mm × 3 from 6000, and lot 2 at 500 mm with ADET 0 from 4000.
            Sql("INSERT INTO LANRERO_{0}_LOT_REFERANSLARI (SATIR_ID, LOT_NO, LOT_BOY, CIKILACAK_BOY, CIKILACAK_KILO, ADET) VALUES (@p0, @p1, 6000, 1000, 150, 3), (@p0, @p2, 4000, 500, 40, 0)", satir, lot1, lot2);
            int lotsuz = Sql("INSERT INTO LANRERO_{0}_MALZEME (KODU, KALITE, YUZEY, SERI_LOT, TEDARIKCI_ID) VALUES ('LAMA', 'S355', 'SOĞUK', 0, @p0); SELECT SCOPE_IDENTITY()", tedarikci);
            // On the plain line, the customer stock code prints where a length would go, with a
            // count of 5.
            Sql("INSERT INTO LANRERO_{0}_SIPARIS_S (BASLIK_ID, TUR, ITEM_ID, BIRIM_ID, MIKTAR, MUSTERI_STOK_KODU, CIKILACAK_BOY_ADEDI) VALUES (@p0, 1, @p1, 1, 250, '1234', 5)", siparis, lotsuz);
            // A lot-tracked item with no shape or origin prints them empty.
            int sekilsiz = Sql("INSERT INTO LANRERO_{0}_MALZEME (KODU, KALITE, YUZEY, SERI_LOT, TEDARIKCI_ID) VALUES ('KISA', 'S235', 'HADDE', 1, @p0); SELECT SCOPE_IDENTITY()", tedarikci);
            int sekilsizSatir = Sql("INSERT INTO LANRERO_{0}_SIPARIS_S (BASLIK_ID, TUR, ITEM_ID, BIRIM_ID, MIKTAR, CIKILACAK_BOY_ADEDI) VALUES (@p0, 1, @p1, 1, 100, 1); SELECT SCOPE_IDENTITY()", siparis, sekilsiz);
            Sql("INSERT INTO LANRERO_{0}_LOT_REFERANSLARI (SATIR_ID, LOT_NO, LOT_BOY, CIKILACAK_BOY, CIKILACAK_KILO, ADET) VALUES (@p0, 'L3', 3000, 1000, 100, 1)", sekilsizSatir);

            var onceki = clsGenel.SecilenFirma;
            clsGenel.SecilenFirma = firma;
            XtraReport rapor = null;
            // The start is set one second back so that a time stamped just before the click still
            // falls in range.
            DateTime once = DateTime.Now.AddSeconds(-1);
            try
            {
                using (var liste = Liste(1))
                using (new DialogYanitlayici(Rapor(x => rapor = x)))
                {
                    Odakla(liste, siparis);
                    Tikla(liste, "btnSiparisFisiniYazdir");
                }
            }
            finally { clsGenel.SecilenFirma = onceki; }

            Assert.IsType(duzen, rapor);
            // This cast succeeds for both layouts, so the second layout's type derives from this
            // one.
            var r = (rptTelritroSiparisFisi)rapor;
            Assert.Equal("DEPO SORUMLUSU", r.lblDepocu.Text);
            var baslik = r.dtsSiparisBasimi1.dtSiparis.Rows.Cast<DataRow>().Single();
            // The header holds the order number, today, the customer, address and phone, and the
            // order's adder.
            Assert.Equal(new object[] { FisNo(siparis, "SIPARIS_B"), DateTime.Today, "ÖRNEK METAL", "SANAYİ SİT. 5", "0232 555 00 00", "USTA ALİ" }, baslik.ItemArray.Take(6));
            Assert.Equal("ÖĞLEDEN ÖNCE", baslik["PersonelMesaji"]);
            // GonderiTarihi is stamped at printing, between just before the click and now.
            Assert.InRange((DateTime)baslik["GonderiTarihi"], once, DateTime.Now);
            // Four rows: two for lot 1 and lot 2 on the first line, one for the plain line, and
            // one for L3.
            Assert.Equal(new[] { 1, 2, 3, 4 }, r.dtsSiparisBasimi1.dtSatir.Rows.Cast<DataRow>().Select(s => (int)s["Satir"]).OrderBy(s => s));
            // Shape and origin print cut to three letters. Lot left for the first firm: 6000 −
            // 1000 × 3 = 3000 and 4000 − 500 × 0 = 4000; for the other: 6000 − 1000 = 5000 and
            // 4000 − 500 = 3500. L3 gives 3000 − 1000 = 2000 both ways.
            Assert.Equal(new[]
            {
                $"YUV|S235|HADDE|TÜR|50|10|1000|150|ÇELİK A.Ş.|{lot1}|{kalan1}|3|0",
                $"YUV|S235|HADDE|TÜR|50|10|500|40|ÇELİK A.Ş.|{lot2}|{kalan2}|4|0",
                "|S355|SOĞUK||0|0|1234|250|ÇELİK A.Ş.||0|5|0",
                "|S235|HADDE||0|0|1000|100|ÇELİK A.Ş.|L3|2000|1|0",
            }.OrderBy(s => s), Satirlar(r.dtsSiparisBasimi1.dtSatir));
        }
    }
}
