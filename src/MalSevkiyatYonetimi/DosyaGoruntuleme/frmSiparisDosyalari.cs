/*
 * Shows the files stored in a network folder for one order as an icon list and opens them on
 * double-click. On load, the folder path is built only for the Tallalio company selection. For any
 * other company the path stays empty and nothing is listed. DosyalariGetir opens a shared-folder
 * connection, lists the files through MyTools and stores each full path in the item's Tag. A
 * hidden TEST ribbon group appears after repeated ribbon clicks, and from there any typed path can
 * be listed.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using MyLibrary;
using System.Diagnostics;
using System.IO;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraBars;
using DevExpress.XtraEditors.Repository;
using VALSAVIO.Genel;

namespace VALSAVIO.MalSevkiyatYonetimi.DosyaGoruntuleme
{
    public partial class frmSiparisDosyalari : DevExpress.XtraEditors.XtraForm
    {
        private int _siparisID;
        /// <summary>
        /// Counts clicks on the ribbon; it is never reset.
        /// </summary>
        int sayac = 0;
        public string myNetworkPath = string.Empty;

        public frmSiparisDosyalari(int siparisID)
            {
                InitializeComponent();
                _siparisID = siparisID;
            }

            private void frmSiparisDosyalari_Load(object sender, EventArgs e)
            {
                string ag_yolu;

                // The setting and the order ID are concatenated with no separator added, so any
                // trailing separator must already be in the setting. For example, a setting ending
                // in a backslash plus ID 42 gives a folder named 42 under it.
                if (clsGenel.SecilenFirma == clsGenel.FirmaSecimi.Tallalio)
                    ag_yolu = System.Configuration.ConfigurationManager.AppSettings["SiparisKlasoru"] + _siparisID.ToString();
                else
                    ag_yolu = "";

                txtFilePath.EditValue = ag_yolu;

                if (ag_yolu != string.Empty)
                {
                    DosyalariGetir(ag_yolu);
                }
            }

            /// <summary>
            /// Clearing first means each call replaces the list instead of appending to it.
            /// </summary>
            private void DosyalariGetir(string networkPath)
            {
                listView1.Items.Clear();
                try
                {
                    // The listing happens inside the using block, so the folder is read while the
                    // shared-folder connection is open; the connection is disposed when the loop
                    // ends.
                    using (ConnectToSharedFolder connection = new ConnectToSharedFolder(networkPath))
                    {
                        List<MyLibrary.MyTools.FizikselDosya> liste = MyTools.Instance.FizikselDosyalariGetir(networkPath);
                        foreach (var item in liste)
                        {
                            ListViewItem dosyaOgesi = new ListViewItem();
                            dosyaOgesi.Tag = item.DosyaYolu;
                            dosyaOgesi.Text = item.DosyaAdi.TrimStart('\\');
                            FileInfo fInfo = new FileInfo(item.DosyaYolu);
                            // FileInfo.Extension includes the dot, and the switch compares
                            // case-sensitively, so an extension such as ".JPG" falls to default
                            // and gets no icon. The indexes 0 to 6 follow the key order set on
                            // imgLarge.
                            switch (fInfo.Extension)
                            {
                                case ".jpg":
                                    dosyaOgesi.ImageIndex = 0;
                                    break;
                                case ".pdf":
                                    dosyaOgesi.ImageIndex = 1;
                                    break;
                                case ".png":
                                    dosyaOgesi.ImageIndex = 2;
                                    break;
                                case ".rar":
                                    dosyaOgesi.ImageIndex = 3;
                                    break;
                                case ".txt":
                                    dosyaOgesi.ImageIndex = 4;
                                    break;
                                case ".doc":
                                case ".docx":
                                    dosyaOgesi.ImageIndex = 5;
                                    break;
                                case ".xls":
                                case ".xlsx":
                                    dosyaOgesi.ImageIndex = 6;
                                    break;
                                default:
                                    break;
                            }
                            listView1.Items.Add(dosyaOgesi);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Any failure, including a failed connection, is shown as a message box. Items
                    // already added before the failure stay in the list.
                    MessageBox.Show(ex.Message, "KULLANICI BİLGİSİ", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

            }

            private void listView1_DoubleClick(object sender, EventArgs e)
            {

                if (listView1.Items.Count > 0)
                {
                    // The Tag holds the full path set in DosyalariGetir; any leading '|'
                    // characters are trimmed before the file is opened.
                    DosyayiAc(listView1.SelectedItems[0].Tag._ToString().TrimStart('|'));
                }
            }

            private void DosyayiAc(string selectedPath)
            {
                try
                {
                    // Passing a path to Process.Start opens the file with the program associated
                    // with its type.
                    System.Diagnostics.Process.Start(selectedPath);
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Dosya Açma Hatası: " + ex.Message, "KULLANICI BİLGİSİ", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }

            private void btnEkraniKapat_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
            {
                this.Close();
            }

            private void btnTestEt_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
            {
                // Loads whatever path is typed in the hidden TEST box, bypassing the company check
                // done in Load.
                DosyalariGetir(txtFilePath.EditValue.ToString());
            }

        private void ribbonControl1_Click(object sender, EventArgs e)
        {
            sayac++;
            // From the sixth click onward the TEST group becomes visible and stays visible.
            if(sayac > 5)
            {
                ribbonPageGroup2.Visible = true;
            }
        }
    }
    }
