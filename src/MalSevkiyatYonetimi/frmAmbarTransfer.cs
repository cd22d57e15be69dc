/*
 * Lists the current user's open transfer orders and lets them act on one. VeriGetir queries the
 * order headers of the logged-in firm into the grid, and each ribbon button reads the focused row
 * by column position, opens a dialog or runs a query for that order, and most then call VeriGetir
 * again so the grid shows the change. Columns 0, 1 and 8 are hidden but hold the order ID,
 * warehouse ID and keeper ID the handlers read, so the SELECT order in VeriGetir must stay as it
 * is. Starting a shipment re-checks the order in the database and asks for a keeper first when
 * none is set.
 */
using DevExpress.XtraEditors;
using MyLibrary;
using System;
using System.Data;
using System.Windows.Forms;
using VALSAVIO.Genel;

namespace VALSAVIO.MalSevkiyatYonetimi
{
    public partial class frmAmbarTransfer : DevExpress.XtraEditors.XtraForm
    {
        public frmAmbarTransfer()
        {
            InitializeComponent();

            // The grid is filled here, before the form is shown, because the Load handler does
            // nothing.
            VeriGetir();
        }

        /// <summary>
        /// Rows come back only where ACIK_MI is 0 or null, TUR is 12, DEPO_PERSONELI equals the
        /// current user's ID, and no cancelling or deleting user is recorded. The firm code is part
        /// of the table name. ISNULL(DEPOCU_ID, 0) turns a missing keeper into 0, which the grid
        /// then passes on to frmDepocuSecimi. A query error is left in MyConnect.Instance.exp and
        /// is not checked here.
        /// </summary>
        private void VeriGetir()
        {
            DataTable dataTable = MyConnect.Instance.ExecuteReader(clsGenel.MyConnect, string.Format("SELECT FB.ID, FB.AMBAR_ID, TARIH AS TARİH,RAM.ACIKLAMASI AS [TALEP EDEN], RAM2.ACIKLAMASI AS [TALEP EDİLEN]," +
                                                                                                     "FIS_NO AS [SİPARİŞ NO], FB.TESLIM_TARIHI AS [TESLİM TARİHİ],KL.UNVAN AS [USTABAŞI], ISNULL(FB.DEPOCU_ID, 0) FROM LANRERO_{0}_SIPARIS_B AS FB" +
                                                                                                     " LEFT OUTER JOIN LANRERO_AMBARLAR RAM ON RAM.ID=FB.AMBAR_ID" +
                                                                                                     " LEFT OUTER JOIN LANRERO_AMBARLAR RAM2 ON RAM2.ID=FB.AMBAR2" +
                                                                                                     " LEFT OUTER JOIN LANRERO_KULLANICILAR AS KL ON FB.DEPOCU_ID = KL.ID" +
                                                                                                     " WHERE ISNULL(ACIK_MI, 0) = 0 AND TUR in (12) AND DEPO_PERSONELI = {1}" +
                                                                                                     " AND IPTAL_EDEN IS NULL AND SILEN_KULLANICI IS NULL", clsGenel.User.firmaBilgileri.FirmaKodu, clsGenel.User.ID), CommandType.Text, 60, out MyConnect.Instance.exp, new MyConnect.KomutArgumanlari[0]);
            gridControl1.DataSource = dataTable;
            // Index 8 is the unnamed ISNULL(DEPOCU_ID, 0) expression. Hiding these columns only
            // affects display, so the handlers can still read them.
            gridView1.Columns[0].Visible = gridView1.Columns[1].Visible = gridView1.Columns[8].Visible = false;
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
                // ACIK_MI is read again from the database rather than from the grid, which may be
                // stale. For example, if the order's flag became nonzero after the last refresh,
                // the warning below is shown instead of the shipment dialog.
                int num = MyConnect.Instance.ExecuteScalar_Int(clsGenel.MyConnect, string.Format("SELECT ACIK_MI FROM LANRERO_{0}_SIPARIS_B WHERE ID = {1}", clsGenel.User.firmaBilgileri.FirmaKodu, siparisID), CommandType.Text, 60, out MyConnect.Instance.exp, new MyConnect.KomutArgumanlari[0]);
                if (num == 0)
                {
                    // num is reused to hold DEPOCU_ID. When it is 0 (no keeper), the keeper dialog
                    // opens first. The shipment dialog opens afterwards in both cases.
                    num = MyConnect.Instance.ExecuteScalar_Int(clsGenel.MyConnect, string.Format("SELECT DEPOCU_ID FROM LANRERO_{0}_SIPARIS_B WHERE ID = {1}", clsGenel.User.firmaBilgileri.FirmaKodu, siparisID), CommandType.Text, 60, out MyConnect.Instance.exp, new MyConnect.KomutArgumanlari[0]);
                    if (num == 0)
                    {
                        new frmDepocuSecimi(siparisID, gridView1.GetFocusedRowCellValue(gridView1.Columns[1])._ToIntegerR(), gridView1.GetFocusedRowCellValue(gridView1.Columns[8])._ToIntegerR(), true).ShowDialog();
                    }
                    // Passes the order ID, the TARİH column formatted as dd/MM/yyyy, the displayed
                    // order number from column 5, the warehouse ID and an empty string.
                    new frmMalSevkiyatBasla(siparisID, gridView1.GetFocusedRowCellValue(gridView1.Columns[2])._ToDateTimeR().ToString("dd/MM/yyyy"), gridView1.GetFocusedRowCellDisplayText(gridView1.Columns[5]), gridView1.GetFocusedRowCellValue(gridView1.Columns[1])._ToIntegerR(), "").ShowDialog();
                }
                else
                {
                    MessageBox.Show("Seçilen Siparişin Mal Kabulü Kapatılmıştır." +
                                    "\nLütfen Yöneticinize Başvurun.", "KULLANICI BİLGİSİ", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
                // Reloads whichever branch ran, so an order whose flag is now set drops out of the
                // list.
                VeriGetir();
            }
        }

        private void gridView1_DoubleClick(object sender, EventArgs e)
        {
            if (gridView1.RowCount > 0)
            {
                // The handler ignores sender and e, so null arguments are enough here.
                btnMalKabuleBasla_ItemClick(null, null);
            }
        }

        private void btnYenile_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            VeriGetir();
        }

        private void btnSevkiyatFisiniYazdir_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // This handler has no empty-grid check. The order's PERSONEL_MESAJI text is read once
            // and passed to the print call in both printing branches.
            string personelMesaji = MyConnect.Instance.ExecuteScalar(clsGenel.MyConnect, string.Format("SELECT PERSONEL_MESAJI FROM LANRERO_{0}_SIPARIS_B WHERE ID = {1}", clsGenel.User.firmaBilgileri.FirmaKodu, gridView1.GetFocusedRowCellValue(gridView1.Columns[0])._ToIntegerR()), CommandType.Text, 60, out MyConnect.Instance.exp, new MyConnect.KomutArgumanlari[0])._ToString();
            int fisId = 0;
            // Counts the distinct FBASLIK headers whose FSATIR lines point at this order through
            // SIPARIS_BASLIK_ID. GROUP BY FB.ID makes each header count once, so two headers with
            // three lines each give 2.
            int irsaliyeSayisi = MyConnect.Instance.ExecuteScalar_Int(clsGenel.MyConnect, string.Format("SELECT COUNT(*) FROM (SELECT FB.ID FROM LANRERO_{0}_FBASLIK AS FB LEFT OUTER JOIN LANRERO_{0}_FSATIR AS FS ON FB.ID = FS.BASLIK_ID" +
                                                                                              " WHERE FS.SIPARIS_BASLIK_ID = {1} GROUP BY FB.ID) K", clsGenel.User.firmaBilgileri.FirmaKodu, gridView1.GetFocusedRowCellValue(gridView1.Columns[0])._ToIntegerR()), CommandType.Text, 60, out MyConnect.Instance.exp, new MyConnect.KomutArgumanlari[0]);
            if (irsaliyeSayisi == 0)
            {
                MessageBox.Show("SEÇİLEN SİPARİŞİN SEVKİ YAPILMAMIŞTIR.", "KULLANICI BİLGİSİ", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            // With exactly one header, the same query without COUNT returns that header's ID for
            // printing.
            if (irsaliyeSayisi == 1)
            {
                fisId = MyConnect.Instance.ExecuteScalar_Int(clsGenel.MyConnect, string.Format("SELECT FB.ID FROM LANRERO_{0}_FBASLIK AS FB" +
                                                                                               " LEFT OUTER JOIN LANRERO_{0}_FSATIR AS FS ON FB.ID = FS.BASLIK_ID WHERE FS.SIPARIS_BASLIK_ID = {1} GROUP BY FB.ID", clsGenel.User.firmaBilgileri.FirmaKodu, gridView1.GetFocusedRowCellValue(gridView1.Columns[0])._ToIntegerR()), CommandType.Text, 60, out MyConnect.Instance.exp, new MyConnect.KomutArgumanlari[0]);
                clsStokFisiIslemleri.Instance.IrsaliyeYazdir(fisId, personelMesaji);
                return;
            }
            // With several headers, the user picks one in frmIrsaliyeSecimi. An ID of 0 or less
            // means nothing was chosen, and nothing is printed.
            if (irsaliyeSayisi > 1)
            {
                frmIrsaliyeSecimi frmIrsaliyeSecimi = new frmIrsaliyeSecimi(gridView1.GetFocusedRowCellValue(gridView1.Columns[0])._ToIntegerR());
                frmIrsaliyeSecimi.ShowDialog();
                if (frmIrsaliyeSecimi.ID > 0)
                {
                    fisId = frmIrsaliyeSecimi.ID;
                    clsStokFisiIslemleri.Instance.IrsaliyeYazdir(fisId, personelMesaji);
                }
            }
        }

        private void barButtonItem1_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (gridView1.RowCount > 0)
            {
                frmIptal frmIptal = new frmIptal();
                frmIptal.ShowDialog();
                // The update only runs when the cancel dialog reports iptal as true. Closing it
                // otherwise leaves the order unchanged.
                if (frmIptal.iptal)
                {
                    // The firm code is concatenated into the table name, while every value goes in
                    // as a parameter. Once IPTAL_EDEN is set, the row no longer matches
                    // VeriGetir's filter and disappears on refresh.
                    string sql = "UPDATE LANRERO_" + clsGenel.User.firmaBilgileri.FirmaKodu + "_SIPARIS_B SET " +
                                  "IPTAL_EDEN = @IPTAL_EDEN, " +
                                  "IPTAL_NEDENI = @IPTAL_NEDENI, " +
                                  "IPTAL_SAATI = @IPTAL_SAATI, " +
                                  "IPTAL_TARIHI = @IPTAL_TARIHI " +
                                  "WHERE ID = @ID";
                    MyConnect.Instance.ExecuteNonQuery(clsGenel.MyConnect, sql, CommandType.Text, 60, out MyConnect.Instance.exp, new MyConnect.KomutArgumanlari[]
                    {
                        new MyConnect.KomutArgumanlari
                        {
                            Parametre = gridView1.GetRowCellValue(gridView1.FocusedRowHandle, gridView1.Columns[0])._ToIntegerR(),
                            ParametreAdi = "@ID"
                        },
                        new MyConnect.KomutArgumanlari
                        {
                            Parametre = clsGenel.User.ID,
                            ParametreAdi = "@IPTAL_EDEN"
                        },
                        new MyConnect.KomutArgumanlari
                        {
                            Parametre = frmIptal.iptalSebebi,
                            ParametreAdi = "@IPTAL_NEDENI"
                        },
                        new MyConnect.KomutArgumanlari
                        {
                            Parametre = MyTools.Instance.SaatiSayiya(DateTime.Now.Hour, DateTime.Now.Minute, DateTime.Now.Second),
                            ParametreAdi = "@IPTAL_SAATI"
                        },
                        new MyConnect.KomutArgumanlari
                        {
                            Parametre = DateTime.Now,
                            ParametreAdi = "@IPTAL_TARIHI"
                        }
                    });
                    // exp is filled through the out argument of the call above, so a non-null
                    // value means the update failed. The grid reloads whether or not it failed.
                    if (MyConnect.Instance.exp != null)
                        MessageBox.Show($"İPTAL KAYDEDİLEMEDİ.\nHata===>{MyConnect.Instance.exp.Message}", "KULLANICI BİLGİSİ", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    VeriGetir();
                }
            }
        }

        /// <summary>
        /// Left empty. Data loading happens in the constructor.
        /// </summary>
        private void frmAmbarTransfer_Load(object sender, EventArgs e)
        {
        }

        private void btnSevkiyatiAktar_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (gridView1.RowCount > 0)
            {
                int siparisID = gridView1.GetFocusedRowCellValue(gridView1.Columns[0])._ToIntegerR();
                int ambarId = gridView1.GetFocusedRowCellValue(gridView1.Columns[1])._ToIntegerR();
                // Receives the order ID and the warehouse ID from the hidden columns, and the grid
                // reloads after the dialog closes.
                new frmSevkiyatAktar(siparisID, ambarId, 0).ShowDialog();
                VeriGetir();
            }
        }

        private void btnUstaabasiSec_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // As the other buttons, this does nothing with an empty grid.
            if (gridView1.RowCount == 0) return;
            int siparisID = gridView1.GetFocusedRowCellValue(gridView1.Columns[0])._ToIntegerR();
            int ambarID = gridView1.GetFocusedRowCellValue(gridView1.Columns[1])._ToIntegerR();
            // Reads the current DEPOCU_ID from the database rather than from the grid. Unlike the
            // start-shipment path, the dialog opens even when a keeper is already set, so an
            // existing keeper can be changed.
            int depocuID = MyConnect.Instance.ExecuteScalar_Int(clsGenel.MyConnect, string.Format("SELECT DEPOCU_ID FROM LANRERO_{0}_SIPARIS_B WHERE ID = {1}", clsGenel.User.firmaBilgileri.FirmaKodu, siparisID), CommandType.Text, 60, out MyConnect.Instance.exp, new MyConnect.KomutArgumanlari[0]);
            new frmDepocuSecimi(siparisID, ambarID, depocuID, true).ShowDialog();
            VeriGetir();
        }

        private void btnSiparisFisiniYazdir_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // No empty-grid check here. The focused row's order ID goes straight to SiparisYazdir.
            clsStokFisiIslemleri.Instance.SiparisYazdir(gridView1.GetFocusedRowCellValue(gridView1.Columns[0])._ToIntegerR());
        }
    }
}
