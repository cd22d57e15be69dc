/*
 * Lists the open order headers assigned to the current user that still have unshipped quantity,
 * and lets the user start, transfer, reject or print them. VeriGetir fills the grid from a query
 * whose column order the other handlers rely on: index 0 is the header ID, 1 AMBAR_ID, 2 the date,
 * 3 the customer, 5 the order number and 7 DEPOCU_ID with null as 0. Each action reads those cells
 * from the focused row, opens a dialog or runs SQL, and most then call VeriGetir again so the list
 * matches the database.
 */
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using MyLibrary;
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using VALSAVIO.Genel;

namespace VALSAVIO.MalSevkiyatYonetimi
{
    public partial class frmMalSevkiyatListesi : XtraForm
    {
        /// <summary>
        /// The grid is filled here, before Load fires, so every handler can assume VeriGetir has
        /// already run once.
        /// </summary>
        public frmMalSevkiyatListesi()
        {
            InitializeComponent();
            VeriGetir();
        }

        private void VeriGetir()
        {
            // The list starts with 0 so the IN clause below is never empty: with no qualifying
            // orders the filter becomes "FB.ID IN (0)", which is still valid SQL.
            List<int> siparisler = new List<int>();
            siparisler.Add(0);
            // An order header qualifies when at least one of its TUR = 1 lines has a quantity
            // above the summed quantity on linked type-7 lines of notes neither deleted nor
            // cancelled. Example: a line of 10 with shipped lines of 4 and 3 gives 10 > 7, so it
            // is listed; with no shipped lines ISNULL makes the sum 0. Each line is summed apart.
            foreach (DataRow dr in MyConnect.Instance.ExecuteReader(clsGenel.MyConnect, string.Format("SELECT DISTINCT FS.BASLIK_ID FROM LANRERO_{0}_SIPARIS_S AS FS LEFT OUTER JOIN LANRERO_{0}_FSATIR AS FSS ON FS.ID = FSS.SIPARIS_SATIR_ID AND FSS.TURU = 7 LEFT OUTER JOIN LANRERO_{0}_FBASLIK AS FBB ON FBB.ID = FSS.BASLIK_ID AND FBB.SILEN_KULLANICI IS NULL AND FBB.IPTAL_EDEN IS NULL WHERE FS.TUR = 1 GROUP BY FS.ID, FS.BASLIK_ID, FS.MIKTAR HAVING FS.MIKTAR > ISNULL(SUM(CASE WHEN FBB.ID IS NULL THEN 0 ELSE FSS.MIKTAR END), 0)", clsGenel.User.firmaBilgileri.FirmaKodu), CommandType.Text, 60, out MyConnect.Instance.exp).Rows)
            {
                siparisler.Add(dr[0]._ToIntegerR());
            }
            // Besides the IN filter, a header must be open (ACIK_MI null or 0), of TUR 1, not
            // cancelled or deleted, and have DEPO_PERSONELI equal to the logged-in user's ID.
            // ORDER BY 3 sorts on the third select column, TARİH, newest first. The order of the
            // select list fixes the column indexes used across this class.
            DataTable dt = MyConnect.Instance.ExecuteReader(clsGenel.MyConnect, string.Format("SELECT FB.ID, FB.AMBAR_ID, TARIH AS TARİH, CR.ACIKLAMASI AS MÜŞTERİ, SEHIR.ACIKLAMASI AS ŞEHİR, FIS_NO AS [SİPARİŞ NO], KL.UNVAN AS [USTABAŞI], ISNULL(FB.DEPOCU_ID, 0),FB.ACIKLAMASI [AÇIKLAMA] FROM LANRERO_{0}_SIPARIS_B AS FB LEFT OUTER JOIN LANRERO_{0}_CARILER AS CR ON FB.CARI_ID = CR.ID LEFT OUTER JOIN LANRERO_ILLER AS SEHIR ON CR.IL_ID = SEHIR.ID LEFT OUTER JOIN LANRERO_KULLANICILAR AS KL ON FB.DEPOCU_ID = KL.ID WHERE ISNULL(ACIK_MI, 0) = 0 AND TUR in(1) AND DEPO_PERSONELI = {1} AND IPTAL_EDEN IS NULL AND SILEN_KULLANICI IS NULL AND FB.ID IN ({2}) ORDER BY 3 DESC", clsGenel.User.firmaBilgileri.FirmaKodu, clsGenel.User.ID, string.Join(",", siparisler)), CommandType.Text, 60, out MyConnect.Instance.exp);
            gridControl1.DataSource = dt;
            // The designer defines no grid columns, so these indexes reach the columns the grid
            // builds from the DataTable. ID, AMBAR_ID, DEPOCU_ID and AÇIKLAMA stay in the data for
            // the handlers but are hidden.
            gridView1.Columns[7].Visible = gridView1.Columns[8].Visible = gridView1.Columns[1].Visible = gridView1.Columns[0].Visible = false;
            gridView1.BestFitColumns();
            // The caps apply after BestFitColumns, so they only shrink date or customer columns
            // that best-fit made wider.
            gridView1.Columns[2].MaxWidth = 350;
            gridView1.Columns[3].MaxWidth = 900;
        }

        private void btnKapat_ItemClick(object sender, ItemClickEventArgs e)
        {
            Close();
        }

        /// <summary>
        /// ACIK_MI and DEPOCU_ID are read again from the database instead of the grid, so a change
        /// made since the last refresh is respected.
        /// </summary>
        private void btnMalKabuleBasla_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (gridView1.RowCount > 0)
            {
                int ID = gridView1.GetFocusedRowCellValue(gridView1.Columns[0])._ToIntegerR();
                if (MyConnect.Instance.ExecuteScalar_Int(clsGenel.MyConnect, string.Format("SELECT ACIK_MI FROM LANRERO_{0}_SIPARIS_B WHERE ID = {1}", clsGenel.User.firmaBilgileri.FirmaKodu, ID), CommandType.Text, 60, out MyConnect.Instance.exp) == 0)
                {
                    // An unassigned header (DEPOCU_ID read as 0) gets a warehouse user before
                    // shipping starts. How it is assigned depends on how many users have TURU = 5
                    // and DURUMU = 1.
                    if (MyConnect.Instance.ExecuteScalar_Int(clsGenel.MyConnect, string.Format("SELECT DEPOCU_ID FROM LANRERO_{0}_SIPARIS_B WHERE ID = {1}", clsGenel.User.firmaBilgileri.FirmaKodu, ID), CommandType.Text, 60, out MyConnect.Instance.exp) == 0)
                    {
                        int depocuSayisi = MyConnect.Instance.ExecuteScalar_Int(clsGenel.MyConnect, "select COUNT(ID) from LANRERO_KULLANICILAR WHERE TURU = 5 AND DURUMU = 1", CommandType.Text, 60, out MyConnect.Instance.exp);
                        // With more than one such user, the selection dialog gets the order ID,
                        // AMBAR_ID and the grid's DEPOCU_ID. With exactly one, that user is
                        // written straight to the header. With none, the header stays unassigned.
                        if (depocuSayisi > 1)
                        {
                            new frmDepocuSecimi(ID, gridView1.GetFocusedRowCellValue(gridView1.Columns[1])._ToIntegerR(), gridView1.GetFocusedRowCellValue(gridView1.Columns[7])._ToIntegerR(), true).ShowDialog();
                        }
                        else if (depocuSayisi == 1)
                        {
                            // The count just came back as 1, so this query returns that single
                            // user's ID.
                            int depocuID = MyConnect.Instance.ExecuteScalar_Int(clsGenel.MyConnect, "select ID from LANRERO_KULLANICILAR WHERE TURU = 5 AND DURUMU = 1", CommandType.Text, 60, out MyConnect.Instance.exp);
                            MyConnect.Instance.ExecuteReader(clsGenel.MyConnect, string.Format("UPDATE LANRERO_{0}_SIPARIS_B SET DEPOCU_ID = {1} WHERE ID IN ({2})", clsGenel.User.firmaBilgileri.FirmaKodu, depocuID, ID), CommandType.Text, 60, out MyConnect.Instance.exp);
                        }

                    }
                    // This form opens whether or not a user was assigned above. It gets the ID,
                    // the date as dd/MM/yyyy, the order number and customer as displayed text, and
                    // AMBAR_ID.
                    new frmMalSevkiyatBasla(ID, gridView1.GetFocusedRowCellValue(gridView1.Columns[2])._ToDateTimeR().ToString("dd/MM/yyyy"), gridView1.GetFocusedRowCellDisplayText(gridView1.Columns[5]), gridView1.GetFocusedRowCellValue(gridView1.Columns[1])._ToIntegerR(), gridView1.GetFocusedRowCellDisplayText(gridView1.Columns[3])).ShowDialog();
                }
                else
                {
                    MessageBox.Show("Seçilen Siparişin Mal Kabulü Kapatılmıştır.\nLütfen Yöneticinize Başvurun.", "KULLANICI BİLGİSİ", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                // The list reloads after either branch, so an order that is now closed or fully
                // shipped drops out.
                VeriGetir();
            }
        }

        /// <summary>
        /// The handler never reads sender or e, so passing nulls is enough to reuse it.
        /// </summary>
        private void gridView1_DoubleClick(object sender, EventArgs e)
        {
            if (gridView1.RowCount > 0)
            {
                btnMalKabuleBasla_ItemClick(null, null);
            }
        }

        private void btnYenile_ItemClick(object sender, ItemClickEventArgs e)
        {
            VeriGetir();
        }

        /// <summary>
        /// Delivery notes are found through their lines: a TUR 7 header counts when any of its
        /// lines has SIPARIS_BASLIK_ID equal to the focused order. GROUP BY FB.ID counts each
        /// header once, however many of its lines match.
        /// </summary>
        private void btnSevkiyatFisiniYazdir_ItemClick(object sender, ItemClickEventArgs e)
        {
            // PERSONEL_MESAJI is passed to the print routine as the note text; a database null
            // becomes whatever _ToString gives.
            string personelMesaji = MyConnect.Instance.ExecuteScalar(clsGenel.MyConnect, string.Format("SELECT PERSONEL_MESAJI FROM LANRERO_{0}_SIPARIS_B WHERE ID = {1}", clsGenel.User.firmaBilgileri.FirmaKodu, gridView1.GetFocusedRowCellValue(gridView1.Columns[0])._ToIntegerR()), CommandType.Text, 60, out MyConnect.Instance.exp)._ToString();
            int IrsaliyeID = 0;

            int irsaliyeSayisi = MyConnect.Instance.ExecuteScalar_Int(clsGenel.MyConnect, string.Format(@"SELECT COUNT(*) FROM 
                                                                        (
	                                                                        SELECT FB.ID FROM LANRERO_{0}_FBASLIK AS FB 
	                                                                        LEFT OUTER JOIN LANRERO_{0}_FSATIR AS FS ON FB.ID = FS.BASLIK_ID 
																			WHERE FS.SIPARIS_BASLIK_ID = {1} AND FB.TUR = 7
	                                                                        GROUP BY FB.ID
                                                                        ) K", clsGenel.User.firmaBilgileri.FirmaKodu, gridView1.GetFocusedRowCellValue(gridView1.Columns[0])._ToIntegerR()), CommandType.Text, 60, out MyConnect.Instance.exp);
            if (irsaliyeSayisi == 0)
            {
                MessageBox.Show("SEÇİLEN SİPARİŞİN SEVKİ YAPILMAMIŞTIR.", "KULLANICI BİLGİSİ", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            else if (irsaliyeSayisi == 1)
            {
                // This is the count query's inner select. With a count of 1 it yields a single
                // row, whose ID is printed.
                IrsaliyeID = MyConnect.Instance.ExecuteScalar_Int(clsGenel.MyConnect, string.Format(@"SELECT FB.ID FROM LANRERO_{0}_FBASLIK AS FB 
	                                                                        LEFT OUTER JOIN LANRERO_{0}_FSATIR AS FS ON FB.ID = FS.BASLIK_ID 
																			WHERE FS.SIPARIS_BASLIK_ID = {1} AND FB.TUR = 7
	                                                                        GROUP BY FB.ID", clsGenel.User.firmaBilgileri.FirmaKodu, gridView1.GetFocusedRowCellValue(gridView1.Columns[0])._ToIntegerR()), CommandType.Text, 60, out MyConnect.Instance.exp);
                clsStokFisiIslemleri.Instance.IrsaliyeYazdir(IrsaliyeID, personelMesaji);
            }
            else if (irsaliyeSayisi > 1)
            {
                frmIrsaliyeSecimi frmIrsaliyeSecimi = new frmIrsaliyeSecimi(gridView1.GetFocusedRowCellValue(gridView1.Columns[0])._ToIntegerR());
                frmIrsaliyeSecimi.ShowDialog();
                // Nothing is printed unless the selection dialog leaves a positive ID.
                if (frmIrsaliyeSecimi.ID > 0)
                {
                    IrsaliyeID = frmIrsaliyeSecimi.ID;
                    clsStokFisiIslemleri.Instance.IrsaliyeYazdir(IrsaliyeID, personelMesaji);
                }
            }

        }

        /// <summary>
        /// The update is only sent when the cancellation dialog reports iptal. It records the
        /// current user, the reason entered, the time as a number from SaatiSayiya, and the current
        /// date and time.
        /// </summary>
        private void barButtonItem1_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (gridView1.RowCount > 0)
            {
                frmIptal frm = new frmIptal();
                frm.ShowDialog();
                if (frm.iptal)
                {
                    MyConnect.Instance.ExecuteNonQuery(clsGenel.MyConnect, "UPDATE LANRERO_" + clsGenel.User.firmaBilgileri.FirmaKodu + "_SIPARIS_B SET IPTAL_EDEN = @IPTAL_EDEN, IPTAL_NEDENI = @IPTAL_NEDENI, IPTAL_SAATI = @IPTAL_SAATI, IPTAL_TARIHI = @IPTAL_TARIHI WHERE ID = @ID",
                        CommandType.Text, 60, out MyConnect.Instance.exp,
                        new MyConnect.KomutArgumanlari { Parametre = gridView1.GetRowCellValue(gridView1.FocusedRowHandle, gridView1.Columns[0])._ToIntegerR(), ParametreAdi = "@ID" },
                        new MyConnect.KomutArgumanlari { Parametre = clsGenel.User.ID, ParametreAdi = "@IPTAL_EDEN" },
                        new MyConnect.KomutArgumanlari { Parametre = frm.iptalSebebi, ParametreAdi = "@IPTAL_NEDENI" },
                        new MyConnect.KomutArgumanlari { Parametre = MyTools.Instance.SaatiSayiya(DateTime.Now.Hour, DateTime.Now.Minute, DateTime.Now.Second), ParametreAdi = "@IPTAL_SAATI" },
                        new MyConnect.KomutArgumanlari { Parametre = DateTime.Now, ParametreAdi = "@IPTAL_TARIHI" });
                    // VeriGetir excludes rows where IPTAL_EDEN is set, so the rejected order
                    // leaves the list on this reload.
                    VeriGetir();
                }
            }
        }

        private void frmMalSevkiyatListesi_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Opens the transfer dialog for the focused order and its AMBAR_ID, with 0 as the third
        /// argument. The list reloads after the dialog closes.
        /// </summary>
        private void btnSevkiyatiAktar_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (gridView1.RowCount > 0)
            {
                int ambarID = gridView1.GetFocusedRowCellValue(gridView1.Columns[1])._ToIntegerR();
                new frmSevkiyatAktar(gridView1.GetFocusedRowCellValue(gridView1.Columns[0])._ToIntegerR(), ambarID, 0).ShowDialog();
                VeriGetir();
            }
        }

        /// <summary>
        /// The current DEPOCU_ID is read from the header row rather than grid column 7, so the
        /// dialog starts from the stored value even when the grid is stale.
        /// </summary>
        private void btnUstaabasiSec_ItemClick(object sender, ItemClickEventArgs e)
        {
            // As the other actions, this does nothing with an empty grid.
            if (gridView1.RowCount == 0) return;
            int siparisID = gridView1.GetFocusedRowCellValue(gridView1.Columns[0])._ToIntegerR();
            int ambarID = gridView1.GetFocusedRowCellValue(gridView1.Columns[1])._ToIntegerR();
            int depocuID = MyConnect.Instance.ExecuteScalar_Int(clsGenel.MyConnect, string.Format("SELECT DEPOCU_ID FROM LANRERO_{0}_SIPARIS_B WHERE ID = {1}", clsGenel.User.firmaBilgileri.FirmaKodu, siparisID), CommandType.Text, 60, out MyConnect.Instance.exp);
            new frmDepocuSecimi(siparisID, ambarID, depocuID, true).ShowDialog();
            VeriGetir();
        }

        /// <summary>
        /// Prints the order whose ID is in hidden column 0 of the focused row. The list is not
        /// reloaded afterwards.
        /// </summary>
        private void btnSiparisFisiniYazdir_ItemClick(object sender, ItemClickEventArgs e)
        {
            clsStokFisiIslemleri.Instance.SiparisYazdir(gridView1.GetFocusedRowCellValue(gridView1.Columns[0])._ToIntegerR());
        }
    }
}
