/*
 * Runs the shipping supervisor's screen from four grids: rows waiting for a kiosk, rows in
 * process, ready pieces, and the kiosk list. Each button handler reads the focused row of one grid
 * and calls into clsIslemler or the shipping classes. The row-moving handlers then report any
 * error left in MyConnect.Instance.exp through HataVar and reload the three work grids with
 * VeriGetir. Shipping builds a SevkiyataHazirlar from the selected order's ready rows and checks
 * its net total against the customer's usable credit. It then writes the dispatch note and offers
 * any leftover lots for repackaging.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using MyLibrary;
using VALSAVIO.Genel;
using VALSAVIO.Model;

namespace VALSAVIO.SevkiyatSorumlusu
{
    /// <summary>
    /// Sevkiyat sorumlusu: kioska atanmayı bekleyen satırlar, kiosklarda işlemde olanlar ve sevke
    /// hazır parçalar. Satır kioska atanır, işlemden kaldırılır, kesilen parçalar hazıra alınır ve
    /// bir siparişin hazır parçaları, cari kredi kontrolünden sonra irsaliye ile sevk edilir.
    /// </summary>
    public partial class frmSevkiyatSorumlusu : XtraForm
    {
        public frmSevkiyatSorumlusu()
        {
            InitializeComponent();
            // The kiosk list is filled only here; VeriGetir does not reload it, so kiosks added
            // later appear only after the form is reopened.
            gridControl4.DataSource = clsIslemler.Instance.KioksListesi();
            VeriGetir();
        }

        private void VeriGetir()
        {
            gridControl1.DataSource = clsIslemler.Instance.AtamaBekleyenKayitlar();
            gridControl2.DataSource = clsIslemler.Instance.AtananKayitlar();
            gridControl3.DataSource = clsIslemler.Instance.HazirKayitlar();
        }

        /// <summary>Son veritabanı işleminin hatasını gösterir.</summary>
        private bool HataVar()
        {
            // A null exp counts as success, so this check relies on the preceding call having left
            // its error, or null, in this shared field.
            if (MyConnect.Instance.exp == null)
                return false;
            MessageBox.Show(MyConnect.Instance.exp.Message, "HATA", MessageBoxButtons.OK, MessageBoxIcon.Error);
            return true;
        }

        private static void Uyari(string mesaj)
        {
            MessageBox.Show(mesaj, "KULLANICI BİLGİSİ", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        }

        private void btnYenile_ItemClick(object sender, ItemClickEventArgs e)
        {
            VeriGetir();
        }

        private void btnKioskaAta_ItemClick(object sender, ItemClickEventArgs e)
        {
            var satir = gridView1.GetFocusedRow() as AtamaBekleyenler;
            var kioks = gridView4.GetFocusedRow() as Kioks;
            if (satir == null || kioks == null)
            {
                Uyari("ATANACAK SATIRI VE KİOSKU SEÇİNİZ.");
                return;
            }
            // The row moves to in-process only if the kiosk record raised no error, so a failed
            // assignment leaves it in the waiting grid.
            clsIslemler.Instance.SatirKioksKaydi(satir.SatirID, kioks.ID);
            if (!HataVar())
            {
                clsIslemler.Instance.SatirHarektlendir(satir.SatirID, clsIslemler.SatirBilgisi.Islemdekiler);
                HataVar();
            }
            // Refreshes even after an error, so the grids match what the database holds.
            VeriGetir();
        }

        private void btnKaldir_ItemClick(object sender, ItemClickEventArgs e)
        {
            var satir = gridView2.GetFocusedRow() as Islemdekiler;
            if (satir == null)
            {
                Uyari("İŞLEMDEKİ SATIRI SEÇİNİZ.");
                return;
            }
            // Uses the same state change as kiosk assignment, passing Kaldirildi instead of
            // Islemdekiler.
            clsIslemler.Instance.SatirHarektlendir(satir.SatirID, clsIslemler.SatirBilgisi.Kaldirildi);
            HataVar();
            VeriGetir();
        }

        private void btnHaziraAl_ItemClick(object sender, ItemClickEventArgs e)
        {
            var satir = gridView2.GetFocusedRow() as Islemdekiler;
            if (satir == null)
            {
                Uyari("İŞLEMDEKİ SATIRI SEÇİNİZ.");
                return;
            }
            // Works on the in-process grid like removal, but goes through HaziraAl with
            // SevkBilgisi.HaziraAl rather than the state change used above.
            clsIslemler.Instance.HaziraAl(satir.SatirID, clsIslemler.SevkBilgisi.HaziraAl);
            HataVar();
            VeriGetir();
        }

        /// <summary>
        /// Seçili parçanın siparişindeki bütün hazır parçaları sevk eder. Net tutar carinin Logo'daki
        /// kullanılabilir limitini aşarsa yönetici onayı beklenir; irsaliyeden sonra stoğu kalan
        /// lotlar artık lot paketleri ekranına gider.
        /// </summary>
        private void btnSevkEt_ItemClick(object sender, ItemClickEventArgs e)
        {
            var secilen = gridView3.GetFocusedRow() as HazirdaBekleyenler;
            if (secilen == null)
            {
                Uyari("SEVK EDİLECEK PARÇAYI SEÇİNİZ.");
                return;
            }
            // ID carries the order's SiparisID, which later serves as @ID in the customer-code
            // query.
            var fis = new SevkiyataHazirlar
            {
                ID = secilen.SiparisID,
                SiparisNo = secilen.SiparisNo,
                Musteri = secilen.Musteri,
                PersonelAciklamasi = "",
                Satirlar = ((List<HazirdaBekleyenler>)gridControl3.DataSource).Where(x => x.SiparisID == secilen.SiparisID).ToList()
            };

            // Returning here stops the process before any write, so nothing ships without a credit
            // check.
            if (!YoneticiOnayi.clsCariler.Instance.LogoParametreleri())
            {
                Uyari("LOGO BAĞLANTISI KURULAMADI, KREDİ LİMİTİ OKUNAMADI.\n" + MyConnect.Instance.exp?.Message);
                return;
            }
            // Logo'daki cari kodu, siparişin carisinin KODU'dur.
            string cariKodu = MyConnect.Instance.ExecuteScalar(clsGenel.MyConnect, string.Format("SELECT CR.KODU FROM LANRERO_{0}_SIPARIS_B AS FB LEFT OUTER JOIN LANRERO_{0}_CARILER AS CR ON FB.CARI_ID = CR.ID WHERE FB.ID = @ID",
                clsGenel.User.firmaBilgileri.FirmaKodu), new MyConnect.KomutArgumanlari { Parametre = fis.ID, ParametreAdi = "@ID" })._ToString();
            // Only Item1 of the returned tuple is used as the usable limit.
            decimal kullanilabilirLimit = YoneticiOnayi.clsCariler.Instance.LogoCariBakiye(cariKodu).Item1;
            // The comparison is strict: with a limit of 10,000, a net of 10,000 ships directly,
            // while 10,001 opens the approval dialog, and closing it without approval changes
            // nothing.
            if (fis.Net > kullanilabilirLimit)
            {
                using (var onay = new YoneticiOnayi.frmYoneticiOnayi { fis = fis, KrediLimit = kullanilabilirLimit })
                {
                    onay.ShowDialog(this);
                    if (!onay.Onay)
                        return;
                }
            }

            clsCikisIslemleri.Instance.FisOlustur(fis);
            // A KayitID still 0 after FisOlustur counts as failure; the grids are reloaded anyway,
            // so the screen matches the database.
            if (fis.KayitID == 0)
            {
                Uyari("İRSALİYE YAZILAMADI.\n" + MyConnect.Instance.exp?.Message);
                VeriGetir();
                return;
            }

            // Leftover lots are looked up by the new note's KayitID, so this step runs only after
            // a successful write.
            var artikLotlar = clsArtikLotModal.IrsaliyeninKalanLotlari(fis.KayitID);
            if (artikLotlar.Count > 0)
            {
                using (var artik = new ArtikLotPaketleri.frmArtikLotPaketleri { fis = fis, ArtikLotlar = artikLotlar })
                    artik.ShowDialog(this);
            }
            VeriGetir();
        }

        private void btnKapat_ItemClick(object sender, ItemClickEventArgs e)
        {
            Close();
        }
    }
}
