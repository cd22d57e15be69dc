/*
 * Writes one request row for fis plus one row per ID ticked in the list, then polls the database
 * until any of those rows has ONAY_DURUMU 1. Load fills the list from KullaniciGetir and the two
 * labels from fis, so fis must be set before the form is shown. The send button keeps the new
 * header identity in KayitID. The timer then checks that header once a second, sets Onay on
 * success and closes. Cancel stops the polling and closes without touching Onay.
 */
using MyLibrary;
using System;
using System.Collections.Generic;
using System.Data;
using System.Timers;
using System.Windows.Forms;
using VALSAVIO.Genel;

namespace VALSAVIO.SevkiyatSorumlusu.YoneticiOnayi
{
    public partial class frmYoneticiOnayi : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Identity of the header row written by the send button; stays 0 until a request is sent,
        /// and every poll filters on it.
        /// </summary>
        int KayitID = 0;
        public frmYoneticiOnayi()
        {
            InitializeComponent();
        }

        private void frmYoneticiOnayi_Load(object sender, System.EventArgs e)
        {
            chkYoneticiListesi.DataSource = KullaniciGetir();
            // The label's designer text serves as the format string, with fis.SiparisNo as
            // argument 0; a null fis throws NullReferenceException here.
            lblBilgi.Text = string.Format(lblBilgi.Text, fis.SiparisNo);
            lblMusteri.Text = fis.Musteri;
        }

        public bool Onay { get; set; }
        public Model.SevkiyataHazirlar fis { get; set; }
        public decimal KrediLimit { get; set; }
        /// <summary>
        /// Returns ID and UNVAN columns, which the list uses as value and display members. Rows are
        /// joined to depots of the current user's firm and filtered by DURUMU = 1 and TURU 0.
        /// </summary>
        public DataTable KullaniciGetir()
        {
            return MyConnect.Instance.ExecuteReader(clsGenel.MyConnect
                                    , @"SELECT FB.ID, UNVAN FROM LANRERO_KULLANICILAR AS FB
                                                      LEFT OUTER JOIN 
                                                      LANRERO_AMBARLAR AS AM ON FB.DEPO_ID = AM.ID
                                                      WHERE AM.FIRMA_ID = @FIRMA_ID AND DURUMU = 1 AND TURU IN (0)"
                                    , System.Data.CommandType.Text
                                    , new MyConnect.KomutArgumanlari() { Parametre = clsGenel.User.firmaBilgileri.FirmaID, ParametreAdi = "@FIRMA_ID" });
        }

        private void btnOnayBekle_Click(object sender, System.EventArgs e)
        {
            List<int> LST = new List<int>();
            foreach (DataRowView item in chkYoneticiListesi.CheckedItems)
            {
                LST.Add(item[0]._ToIntegerR());
            }

            if (LST.Count > 0)
            {
                // The header goes in first so that SCOPE_IDENTITY returns its new ID, which every
                // row below and every later poll use. Table names carry the firm code, so each
                // firm writes to its own tables.
                KayitID = MyConnect.Instance.ExecuteScalar_Int(clsGenel.MyConnect
                                                                    , "INSERT INTO LANRERO_" + clsGenel.User.firmaBilgileri.FirmaKodu + "_SEVKIYAT_ONAYI (SiparisID, KrediLimit, SevkiyatTutari) VALUES (@SiparisID, @KrediLimit, @SevkiyatTutari); SELECT SCOPE_IDENTITY()"
                                                                    , System.Data.CommandType.Text
                                                                    , new MyConnect.KomutArgumanlari() { Parametre = fis.ID, ParametreAdi = "@SiparisID" },
                                                                    new MyConnect.KomutArgumanlari() { Parametre = KrediLimit, ParametreAdi = "@KrediLimit" },
                                                                    new MyConnect.KomutArgumanlari() { Parametre = fis.Net, ParametreAdi = "@SevkiyatTutari" });

                LST.ForEach((x) =>
                {
                    MyConnect.Instance.ExecuteScalar_Int(clsGenel.MyConnect
                                                                                , "INSERT INTO LANRERO_" + clsGenel.User.firmaBilgileri.FirmaKodu + "_SEVKIYAT_ONAYLAYICILAR (BASLIK_ID, U_ID, ONAY_DURUMU) VALUES (@BASLIK_ID, @U_ID, 0)"
                                                                                , System.Data.CommandType.Text
                                                                                , new MyConnect.KomutArgumanlari() { Parametre = KayitID, ParametreAdi = "@BASLIK_ID" },
                                                                                new MyConnect.KomutArgumanlari() { Parametre = x, ParametreAdi = "@U_ID" });
                });
                lblOnayDurumu.Text = "ONAY BEKLENİYOR\r\nLÜTFEN BEKLEYİNİZ.";
                lblOnayDurumu.ForeColor = System.Drawing.Color.Red;
                // Disabling the button stops a second click from inserting another header while
                // polling runs.
                btnOnayBekle.Enabled = false;
                timer1.Start();
            }
            else
            {
                MessageBox.Show("ONAYA GÖNDERİLECEK KİŞİLER SEÇİLMEDİ.", "KULLANICI BİLGİSİ", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// SynchronizingObject is the form, so this handler runs on the UI thread. The timer is
        /// stopped first so no tick fires while the query runs, and it is restarted only when
        /// nothing is approved yet.
        /// </summary>
        private void timer1_Elapsed(object sender, ElapsedEventArgs e)
        {
            timer1.Stop();
            int ONAY = MyConnect.Instance.ExecuteScalar_Int(clsGenel.MyConnect
                                                            , string.Format(@"SELECT COUNT(FB.ID) 
                                                            FROM LANRERO_{0}_SEVKIYAT_ONAYI AS FB 
                                                            LEFT OUTER JOIN LANRERO_{1}_SEVKIYAT_ONAYLAYICILAR AS FS 
                                                            ON FB.ID = FS.BASLIK_ID
                                                            WHERE FB.ID = @ID AND FS.ONAY_DURUMU = 1", clsGenel.User.firmaBilgileri.FirmaKodu
                                                                                                     , clsGenel.User.firmaBilgileri.FirmaKodu)
                                                            , System.Data.CommandType.Text
                                                            , new MyConnect.KomutArgumanlari() { Parametre = KayitID, ParametreAdi = "@ID" });
            // A single row with ONAY_DURUMU 1 is enough; with three ticked IDs, one of them set to
            // 1 gives a count of 1 and ends the wait.
            if (ONAY > 0)
            {
                lblOnayDurumu.Text = "İŞLENİZ ONAYLANDI\r\nİŞLEMİNİZ DEVAM EDİYOR.";
                lblOnayDurumu.ForeColor = System.Drawing.Color.Green;
                lblOnayDurumu.Refresh();
                Refresh();
                // Refresh paints the green message, then the UI thread sleeps two seconds so the
                // message stays visible before Close.
                System.Threading.Thread.Sleep(2000);
                // Onay is set before Close, so a caller reading it after the form closes sees
                // true.
                Onay = true;
                Close();
            }
            else
            {
                timer1.Start();
            }
        }

        private void btnKapat_Click(object sender, System.EventArgs e)
        {
            // Stopping the timer first keeps a later tick from polling or closing again; Onay is
            // not changed here.
            timer1.Stop();
            Close();
        }
    }
}
