/*
 * Lists the order headers waiting for goods receipt by the logged-in warehouse user, and opens the
 * receiving, transfer, rejection and foreman-selection dialogs for the focused row. VeriGetir
 * fills the grid from three queries. It runs from the constructor and again after each dialog
 * closes, so the list shows what the dialogs changed. Every handler reads the focused row by
 * column position (0 ID, 1 date, 2 slip number, 5 warehouse, 7 foreman ID), so the select list in
 * VeriGetir must keep that order. The row handlers do nothing when the grid is empty.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using MyLibrary;
using VALSAVIO.Genel;

namespace VALSAVIO.MalKabulYonetimi
{
    public partial class frmMalKabulListesi : DevExpress.XtraEditors.XtraForm
    {
        public frmMalKabulListesi()
        {
            InitializeComponent();
            // The data is loaded here because the Load handler is empty, so the grid is filled
            // before the form first shows.
            VeriGetir();
        }

        private void VeriGetir()
        {
            // The list is seeded with 0 so the IN ({1}) clause of the next query is never empty.
            // With no pending orders it becomes IN (0) instead of the invalid IN ().
            List<int> bekleyenSiparisIDleri = new List<int> { 0 };
            // Picks headers that have a TUR 0 line with no FSATIR row pointing at it, where
            // ACIK_MI is 0 or NULL and DEPO_PERSONELI is the current user. Deleted headers are
            // left out.
            foreach (DataRow row in MyConnect.Instance.ExecuteReader(clsGenel.MyConnect, string.Format(@"SELECT DISTINCT FS.BASLIK_ID FROM LANRERO_{0}_SIPARIS_S AS FS
                                                                                                        LEFT OUTER JOIN LANRERO_{0}_FSATIR AS FSS ON FS.ID= FSS.SIPARIS_SATIR_ID
                                                                                                        LEFT OUTER JOIN LANRERO_{0}_SIPARIS_B AS FB ON FB.ID = FS.BASLIK_ID
                                                                                                        WHERE ISNULL(ACIK_MI, 0) = 0 AND FSS.ID IS NULL AND FS.TUR = 0 AND DEPO_PERSONELI = @DEPO_PERSONELI AND FB.SILEN_KULLANICI IS NULL",
            clsGenel.User.firmaBilgileri.FirmaKodu), CommandType.Text, 60, out MyConnect.Instance.exp,
            new MyConnect.KomutArgumanlari
            {
                Parametre = clsGenel.User.ID,
                ParametreAdi = "@DEPO_PERSONELI"
            }).Rows)
            {
                bekleyenSiparisIDleri.Add(row[0]._ToIntegerR());
            }
            // Loads the header rows. Cancelled headers are dropped here, which is how a rejected
            // delivery leaves the list. Column 3 is an empty placeholder filled below, and the
            // unnamed column 7 turns a NULL foreman into 0.
            DataTable dt = MyConnect.Instance.ExecuteReader(clsGenel.MyConnect, string.Format(@"SELECT FB.ID, TARIH, FIS_NO, '' CARI, FB.TESLIM_TARIHI, FB.AMBAR_ID, KL.UNVAN AS [USTABAŞI], ISNULL(FB.DEPOCU_ID, 0),
                                                                                            FB.ACIKLAMASI [AÇIKLAMA]  FROM LANRERO_{0}_SIPARIS_B AS FB
                                                                                            LEFT OUTER JOIN LANRERO_KULLANICILAR AS KL ON FB.DEPOCU_ID = KL.ID 
                                                                                            WHERE FB.ID IN ({1}) AND IPTAL_EDEN IS NULL AND SILEN_KULLANICI IS NULL",
            clsGenel.User.firmaBilgileri.FirmaKodu, string.Join(",", bekleyenSiparisIDleri)), CommandType.Text, 60, out MyConnect.Instance.exp);
            // These two lines make the placeholder column writable and long enough to take
            // supplier text of any length.
            dt.Columns[3].ReadOnly = false;
            dt.Columns[3].MaxLength = int.MaxValue;
            // These IDs can be fewer than the pending ones, since cancelled headers drop out in
            // the query above.
            List<int> listelenenSiparisIDleri = new List<int>();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                listelenenSiparisIDleri.Add(dt.Rows[i][0]._ToIntegerR());
            }
            // This guard is needed because this list has no seed value: an empty list would
            // produce IN ().
            if (listelenenSiparisIDleri.Count > 0)
            {
                // Returns one row per distinct pair of header and supplier category description
                // among the listed orders' lines. The left joins let the description be NULL.
                foreach (DataRow row in MyConnect.Instance.ExecuteReader(clsGenel.MyConnect, string.Format(@"SELECT DISTINCT BASLIK_ID, TDK.ACIKLAMA FROM LANRERO_{0}_SIPARIS_S AS FS 
                                                                                                                                LEFT OUTER JOIN LANRERO_{0}_MALZEME AS MZ ON FS.ITEM_ID = MZ.ID 
                                                                                                                                LEFT OUTER JOIN LANRERO_{0}_KATEGORI AS TDK ON MZ.TEDARIKCI_ID = TDK.ID 
                                                                                                                                WHERE BASLIK_ID IN ({1})",
                clsGenel.User.firmaBilgileri.FirmaKodu, string.Join(",", listelenenSiparisIDleri)), CommandType.Text, 60, out MyConnect.Instance.exp).Rows)
                {
                    // Linear search for the header row. Each pair overwrites that row's column 3,
                    // so an order whose lines have two suppliers shows whichever pair comes last.
                    // For example, rows (12,"A") then (12,"B") leave "B" for order 12.
                    for (int e = 0; e < dt.Rows.Count; e++)
                    {
                        if (dt.Rows[e][0]._ToIntegerR() == row[0]._ToIntegerR())
                        {
                            dt.Rows[e][3] = row[1]._ToString();
                            break;
                        }
                    }
                }
            }

            // Columns 6 and 8 keep their SQL aliases as captions. Columns 0, 5 and 7 are hidden
            // but stay in the data source for the handlers.
            gridControl1.DataSource = dt;
            gridView1.Columns[0].Visible = gridView1.Columns[5].Visible = gridView1.Columns[7].Visible = false;
            gridView1.Columns[1].Caption = "TARİH";
            gridView1.Columns[2].Caption = "FİŞ NO";
            gridView1.Columns[3].Caption = "TEDARİKÇİ";
            gridView1.Columns[4].Caption = "TESLİM TARİHİ";
            gridView1.Columns[7].Visible = false;
            gridView1.BestFitColumns();
        }

        private void btnKapat_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            Close();
        }

        private void btnMalKabuleBasla_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (gridView1.RowCount > 0)
            {
                int siparisID = gridView1.GetFocusedRowCellValue(gridView1.Columns[0])._ToIntegerR();
                // Open state is read again from the database rather than the grid, which may be
                // stale since the last reload. A nonzero ACIK_MI shows the closed message instead.
                if (MyConnect.Instance.ExecuteScalar_Int(clsGenel.MyConnect, string.Format(@"SELECT ACIK_MI FROM LANRERO_{0}_SIPARIS_B WHERE ID = @ID", clsGenel.User.firmaBilgileri.FirmaKodu), CommandType.Text, 60, out MyConnect.Instance.exp, new MyConnect.KomutArgumanlari { Parametre = siparisID, ParametreAdi = "@ID" }) == 0)
                {
                    // With no foreman stored yet, the selection dialog comes first. It gets grid
                    // column 7, which holds the value from the last reload.
                    if (MyConnect.Instance.ExecuteScalar_Int(clsGenel.MyConnect, string.Format(@"SELECT DEPOCU_ID FROM LANRERO_{0}_SIPARIS_B WHERE ID = @ID", clsGenel.User.firmaBilgileri.FirmaKodu), CommandType.Text, 60, out MyConnect.Instance.exp, new MyConnect.KomutArgumanlari { Parametre = siparisID, ParametreAdi = "@ID" }) == 0)
                    {
                        new MalSevkiyatYonetimi.frmDepocuSecimi(siparisID, gridView1.GetFocusedRowCellValue(gridView1.Columns[5])._ToIntegerR(), gridView1.GetFocusedRowCellValue(gridView1.Columns[7])._ToIntegerR(), true).ShowDialog();
                    }

                    // The receiving dialog opens whether or not a foreman was chosen. It gets the
                    // date formatted as dd/MM/yyyy and the slip number as display text.
                    new frmMalKabulBasla(siparisID, gridView1.GetFocusedRowCellValue(gridView1.Columns[1])._ToDateTimeR().ToString("dd/MM/yyyy"), gridView1.GetFocusedRowCellDisplayText(gridView1.Columns[2]), gridView1.GetFocusedRowCellValue(gridView1.Columns[5])._ToIntegerR()).ShowDialog();
                    // ShowDialog blocks, so this reload runs after the receiving dialog closes.
                    VeriGetir();
                }
                else
                {
                    MessageBox.Show("Seçilen Siparişin Mal Kabulü Kapatılmıştır.\nLütfen Yöneticinize Başvurun.", "KULLANICI BİLGİSİ", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
            }
        }

        private void gridView1_DoubleClick(object sender, EventArgs e)
        {
            if (gridView1.RowCount > 0)
            {
                // Passing nulls works because the handler never reads its arguments.
                btnMalKabuleBasla_ItemClick(null, null);
            }
        }

        private void btnYenile_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            VeriGetir();
        }

        private void frmMalKabulListesi_Load(object sender, EventArgs e)
        {

        }

        private void btnMalKabulAktar_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (gridView1.RowCount > 0)
            {
                int ambarID = gridView1.GetFocusedRowCellValue(gridView1.Columns[5])._ToIntegerR();
                // Column 0 is the order ID and ambarID comes from hidden column 5. The list is
                // reloaded once the modal transfer dialog returns.
                new MalSevkiyatYonetimi.frmSevkiyatAktar(gridView1.GetFocusedRowCellValue(gridView1.Columns[0])._ToIntegerR(), ambarID, 1).ShowDialog();
                VeriGetir();
            }
        }

        private void btnTeslimatiRedde_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (gridView1.RowCount > 0)
            {
                // frmIptal reports the user's choice through iptal and the reason through
                // iptalSebebi. Nothing is written unless iptal is true.
                var frmIptal = new MalSevkiyatYonetimi.frmIptal();
                frmIptal.ShowDialog();
                if (frmIptal.iptal)
                {
                    // Stamps the focused header with the current user, the reason, the time as a
                    // number from SaatiSayiya and the full current DateTime.
                    MyConnect.Instance.ExecuteNonQuery(clsGenel.MyConnect, @"UPDATE LANRERO_" + clsGenel.User.firmaBilgileri.FirmaKodu + @"_SIPARIS_B 
                                                    SET IPTAL_EDEN = @IPTAL_EDEN, IPTAL_NEDENI = @IPTAL_NEDENI, IPTAL_SAATI = @IPTAL_SAATI, IPTAL_TARIHI = @IPTAL_TARIHI 
                                                    WHERE ID = @ID"
                                                                        , CommandType.Text, 60, out MyConnect.Instance.exp
                                                                            , new MyConnect.KomutArgumanlari
                                                                            {
                                                                                Parametre = gridView1.GetRowCellValue(gridView1.FocusedRowHandle, gridView1.Columns[0])._ToIntegerR(),
                                                                                ParametreAdi = "@ID"
                                                                            }
                                                                            , new MyConnect.KomutArgumanlari
                                                                            {
                                                                                Parametre = clsGenel.User.ID,
                                                                                ParametreAdi = "@IPTAL_EDEN"
                                                                            }
                                                                            , new MyConnect.KomutArgumanlari
                                                                            {
                                                                                Parametre = frmIptal.iptalSebebi,
                                                                                ParametreAdi = "@IPTAL_NEDENI"
                                                                            }
                                                                            , new MyConnect.KomutArgumanlari
                                                                            {
                                                                                Parametre = MyTools.Instance.SaatiSayiya(System.DateTime.Now.Hour, System.DateTime.Now.Minute, System.DateTime.Now.Second),
                                                                                ParametreAdi = "@IPTAL_SAATI"
                                                                            }
                                                                            , new MyConnect.KomutArgumanlari
                                                                            {
                                                                                Parametre = System.DateTime.Now,
                                                                                ParametreAdi = "@IPTAL_TARIHI"
                                                                            }
                                                );
                    // After the reload the header no longer appears, because VeriGetir filters on
                    // IPTAL_EDEN IS NULL.
                    VeriGetir();
                }
            }
        }

        private void btnUstabasi_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // As the other buttons, this does nothing with an empty grid.
            if (gridView1.RowCount == 0) return;
            int siparisID = gridView1.GetFocusedRowCellValue(gridView1.Columns[0])._ToIntegerR();
            int ambarID = gridView1.GetFocusedRowCellValue(gridView1.Columns[5])._ToIntegerR();
            // The stored foreman is read fresh instead of from column 7, so the dialog gets the
            // current value even if the grid is stale.
            int depocuID = MyConnect.Instance.ExecuteScalar_Int(clsGenel.MyConnect, string.Format(@"SELECT DEPOCU_ID FROM LANRERO_{0}_SIPARIS_B WHERE ID = @ID", clsGenel.User.firmaBilgileri.FirmaKodu), CommandType.Text, 60, out MyConnect.Instance.exp, new MyConnect.KomutArgumanlari { Parametre = siparisID, ParametreAdi = "@ID" });
            new MalSevkiyatYonetimi.frmDepocuSecimi(siparisID, ambarID, depocuID, true).ShowDialog();
            // The reload makes the USTABAŞI column show the newly chosen name.
            VeriGetir();
        }
    }
}
