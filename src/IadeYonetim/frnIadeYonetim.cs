/*
 * Lists the current company's return receipts that are not closed and starts their acceptance.
 * VeriGetir reads the receipt headers, fills the empty supplier, origin, shape, surface, quality
 * and size columns from a second query over the receipt lines, binds the table to the grid and
 * rearranges the columns. The action handlers read the focused row by fixed column index, so they
 * depend on the column order of VeriGetir's first query. Starting an acceptance rechecks the
 * receipt in the database, asks for a foreman when none is set, opens the acceptance form and then
 * reloads the list.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using MyLibrary;
using VALSAVIO.AmbarTransferKabul;
using VALSAVIO.Genel;

namespace VALSAVIO.IadeYonetim
{
    public partial class frnIadeYonetim : XtraForm
    {
        public frnIadeYonetim()
        {
            InitializeComponent();
        }

        private void frnIadeYonetim_Load(object sender, EventArgs e)
        {
            VeriGetir();
        }

        private void VeriGetir()
        {
            // Keeps TUR 11 headers whose ACIK_MI is 0 or null and that are neither cancelled nor
            // deleted. Column positions are fixed: 0 ID, 3 to 9 empty placeholders, 10 receipt
            // number, 12 return date, 13 AMBAR_ID, 14 foreman name and 15 DEPOCU_ID with null read
            // as 0. Adding a column here shifts every index used below.
            string query = string.Format
                ("SELECT FB.ID, FB.TARIH as [RAPOR TARİHİ],PESINAT_TARIHI 'ÇIKIŞ TARİHİ','' AS 'TEDARİKÇİ','' AS MENŞE,'' AS 'ŞEKİL','' AS 'YÜZEY','' AS 'KALİTE','' AS 'EN ET','' AS 'ÇAP/KALINLIK' ,FIS_NO AS 'FİŞ NO', RC.ACIKLAMASI 'CARİ', FB.TESLIM_TARIHI 'İADE TARİHİ', FB.AMBAR_ID, KL.UNVAN AS [USTABAŞI], ISNULL(FB.DEPOCU_ID, 0) " +
             " FROM LANRERO_{0}_SIPARIS_B AS FB " +
             "LEFT OUTER JOIN LANRERO_KULLANICILAR AS KL " +
             "ON FB.DEPOCU_ID = KL.ID LEFT OUTER JOIN LANRERO_{0}_CARILER RC ON FB.CARI_ID=RC.ID WHERE ISNULL(ACIK_MI, 0) = 0 AND TUR = 11 " +
             " AND IPTAL_EDEN IS NULL AND SILEN_KULLANICI IS NULL", clsGenel.User.firmaBilgileri.FirmaKodu, clsGenel.User.ID);
            DataTable dt = MyConnect.Instance.ExecuteReader(clsGenel.MyConnect, query, CommandType.Text, 60, out MyConnect.Instance.exp);

            dt.Columns[3].ReadOnly = false;
            dt.Columns[3].MaxLength = Int32.MaxValue;
            // Columns 3 to 9 come from empty literals, so clearing ReadOnly and lifting MaxLength
            // lets them take the text written into them further down.
            for (int i = 3; i < 10; i++)
            {
                dt.Columns[i].ReadOnly = false;
                dt.Columns[i].MaxLength = Int32.MaxValue;
            }


            // Collects the header IDs so all line details can be fetched in one IN query instead
            // of one query per receipt.
            List<int> fisIdleri = new List<int>();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                fisIdleri.Add(dt.Rows[i][0]._ToIntegerR());
            }
            // Without this check an empty list would produce an empty IN () clause in the second
            // query.
            if (fisIdleri.Count > 0)
            {
                foreach (DataRow item in MyConnect.Instance.ExecuteReader(clsGenel.MyConnect, string.Format
                             ("SELECT DISTINCT BASLIK_ID, TDK.ACIKLAMA 'TEDARİKÇİ',TDK2.ACIKLAMA AS 'MENŞE', TDK3.ACIKLAMA AS 'ŞEKİL',MZ.YUZEY AS 'YÜZEY',MZ.KALITE,MZ.EN_ET,MZ.CAP_KALINLIK " +
                              "FROM LANRERO_{0}_SIPARIS_S AS FS " +
                              "LEFT OUTER JOIN LANRERO_{0}_MALZEME AS MZ " +
                              "ON FS.ITEM_ID = MZ.ID LEFT OUTER JOIN LANRERO_{0}_KATEGORI AS TDK " +
                              "ON MZ.TEDARIKCI_ID = TDK.ID LEFT OUTER JOIN LANRERO_{0}_KATEGORI AS TDK2 " +
                              "ON MZ.MENSEI_ID=TDK2.ID LEFT OUTER JOIN LANRERO_{0}_KATEGORI AS TDK3 " +
                              "ON MZ.SEKIL_ID=TDK3.ID WHERE BASLIK_ID IN ({1})", clsGenel.User.firmaBilgileri.FirmaKodu,
                             string.Join(",", fisIdleri)), CommandType.Text, 60, out MyConnect.Instance.exp).Rows)
                {
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        // A receipt with several distinct materials returns several rows, so the
                        // later rows overwrite the earlier ones and the grid shows the last row
                        // returned for that receipt.
                        if (dt.Rows[i][0]._ToIntegerR() == item[0]._ToIntegerR())
                        {
                            dt.Rows[i][3] = item[1]._ToString();
                            dt.Rows[i][4] = item[2]._ToString();
                            dt.Rows[i][5] = item[3]._ToString();
                            dt.Rows[i][6] = item[4]._ToString();
                            dt.Rows[i][7] = item[5]._ToString();
                            dt.Rows[i][8] = item[6]._ToString();
                            dt.Rows[i][9] = item[7]._ToString();
                            // Header IDs are unique, so the search can stop at the first row that
                            // matches.
                            break;
                        }
                    }
                }
            }
            gridControl1.DataSource = dt;
            // Hides the ID and the two numeric columns, AMBAR_ID and DEPOCU_ID, which the handlers
            // still read by index.
            gridView1.Columns[0].Visible = gridView1.Columns[13].Visible = gridView1.Columns[15].Visible = false;

            // Moves the return date, receipt number, quality and origin to display positions 2 to
            // 5. This changes only the visible order, not the column indexes.
            gridView1.Columns[12].VisibleIndex = 2;
            gridView1.Columns[10].VisibleIndex = 3;
            gridView1.Columns[7].VisibleIndex = 4;
            gridView1.Columns[4].VisibleIndex = 5;
            gridView1.BestFitColumns();
        }

        private void btnKapat_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            this.Close();
        }

        private void btnMalKabuleBasla_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (gridView1.RowCount > 0)
            {
                int fisId = gridView1.GetFocusedRowCellValue(gridView1.Columns[0])._ToIntegerR();
                // Reads ACIK_MI from the database again because the grid may be stale. Any nonzero
                // value blocks the acceptance and shows the warning.
                if (MyConnect.Instance.ExecuteScalar_Int(clsGenel.MyConnect, string.Format
                    ("SELECT ACIK_MI FROM LANRERO_{0}_SIPARIS_B WHERE ID = {1}", clsGenel.User.firmaBilgileri.FirmaKodu, fisId), CommandType.Text, 60, out MyConnect.Instance.exp) == 0)
                {
                    // A DEPOCU_ID of 0 means no foreman is assigned, so the selection dialog opens
                    // before the acceptance form.
                    if (MyConnect.Instance.ExecuteScalar_Int(clsGenel.MyConnect, string.Format
                    ("SELECT DEPOCU_ID FROM LANRERO_{0}_SIPARIS_B WHERE ID = {1}", clsGenel.User.firmaBilgileri.FirmaKodu, fisId), CommandType.Text, 60, out MyConnect.Instance.exp) == 0)
                    {
                        // Passes the receipt ID, AMBAR_ID from column 13 and the current DEPOCU_ID
                        // from column 15.
                        new MalSevkiyatYonetimi.frmDepocuSecimi(fisId, gridView1.GetFocusedRowCellValue(gridView1.Columns[13])._ToIntegerR(), gridView1.GetFocusedRowCellValue(gridView1.Columns[15])._ToIntegerR(), true).ShowDialog();
                    }
                    // Passes the return date from column 12 formatted as dd/MM/yyyy, the displayed
                    // receipt number from column 10 and AMBAR_ID from column 13.
                    new AmbarTransferKabul.frmMalKabulBasla(fisId, gridView1.GetFocusedRowCellValue(gridView1.Columns[12])._ToDateTimeR().ToString("dd/MM/yyyy"), gridView1.GetFocusedRowCellDisplayText(gridView1.Columns[10]), gridView1.GetFocusedRowCellValue(gridView1.Columns[13])._ToIntegerR()).ShowDialog();
                    // Reloads so the list reflects any foreman or status change made in the
                    // dialogs.
                    VeriGetir();
                }
                else
                {
                    MessageBox.Show("Seçilen Siparişin Mal Kabulü Kapatılmıştır.\nLütfen Yöneticinize Başvurun.", "KULLANICI BİLGİSİ", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
        }

        private void gridView1_DoubleClick(object sender, EventArgs e)
        {
            if (gridView1.RowCount > 0)
            {
                // The handler does not use its sender or event arguments, so passing null is
                // enough.
                btnMalKabuleBasla_ItemClick(null, null);
            }
        }

        private void btnYenile_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            VeriGetir();
        }

        private void btnUstabasi_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // With no rows there is no return to give a foreman.
            if (gridView1.RowCount == 0) return;
            int fisId = gridView1.GetFocusedRowCellValue(gridView1.Columns[0])._ToIntegerR();
            int ambarId = gridView1.GetFocusedRowCellValue(gridView1.Columns[13])._ToIntegerR();
            // Reads the current DEPOCU_ID from the database rather than from column 15, so the
            // dialog starts from the stored value even when the grid is stale.
            int depocu = MyConnect.Instance.ExecuteScalar_Int(clsGenel.MyConnect, string.Format
                    ("SELECT DEPOCU_ID FROM LANRERO_{0}_SIPARIS_B WHERE ID = {1}", clsGenel.User.firmaBilgileri.FirmaKodu, fisId), CommandType.Text, 60, out MyConnect.Instance.exp);
            new MalSevkiyatYonetimi.frmDepocuSecimi(fisId, ambarId, depocu, true).ShowDialog();
            VeriGetir();
        }

        private void btnIadeCiktisi_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
        }
    }
}
