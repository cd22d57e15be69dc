/*
 * Lets the user assign lots to order lines passed in by ID, splitting a line into several when
 * more than one lot is picked, and then saves the result. Load fetches the lines into the shared
 * `satirlar` list and binds it to the grid. The button column opens `frmReferansLotlari`, and its
 * result rewrites or extends `satirlar` in memory. KAYDET deletes the old rows and inserts the
 * kept lines in one transaction. Only after that commits does it look up each new row by `GUI_ID`
 * and insert its lot references. Load has to run before either handler, since both read
 * `satirlar`.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using MyLibrary;
using static MyLibrary.MyConnect;
using VALSAVIO.Properties;
using VALSAVIO.Genel;

namespace VALSAVIO.MalKabulYonetimi
{
    public partial class frmYoldakiSatislarinReferansiniAtama : DevExpress.XtraEditors.XtraForm
    {
        #region FORM EVENTS

        /// <summary>
        /// Line IDs given by the caller; they are read only once, in Load, to fetch the lines.
        /// </summary>
        private List<int> _satirID;
        /// <summary>
        /// Working list shown in the grid. The button handler edits it and appends split lines, and
        /// save reads it. It is replaced by a sorted copy after lots are picked, which is why the
        /// grid has to be rebound through `VeriGetir`.
        /// </summary>
        private List<clsAnaSiparisSatir> satirlar;

        public frmYoldakiSatislarinReferansiniAtama(List<int> satirID)
        {
            InitializeComponent();
            // Only stored here; the lines are fetched in Load, after the grid exists.
            _satirID = satirID;
        }

        private void frmYoldakiSatislarinReferansiniAtama_Load(object sender, EventArgs e)
        {
            // Must come before `VeriGetir`, which binds this list; the column setup below relies
            // on the grid having generated its columns from it.
            satirlar = clsAnaSiparisModulu.Instance.GelenSatinalmaSiparisinSatirlari(_satirID);

            VeriGetir();

            // Indexes are positions in the columns the grid generates from `clsAnaSiparisSatir`'s
            // public properties, so adding, removing or reordering that class's properties shifts
            // them. The list hides 37 of the first 46 columns. Nine stay visible: 4, 7 and 25 to
            // 31.
            List<int> gizlenecekSutunlar = new List<int>()
            {
                0,1,2,3,5,6,8,9,10,11,12,13,14,15,16,17,18,19,20,21,22,23,24,32,33,34,35,36,37,38,39,40,41,42,43,44,45
            };

            for (int i = 0; i < gizlenecekSutunlar.Count; i++)
            {
                // Hidden columns stay in the view, so the button handler can still read columns 1
                // and 35 from the focused row.
                gridView1.Columns[gizlenecekSutunlar[i]].Visible = false;
            }

            // Captions only for the nine columns left visible.
            gridView1.Columns[4].Caption = "KALİTE";
            gridView1.Columns[7].Caption = "MİKTAR";
            gridView1.Columns[25].Caption = "TEDARİKÇİ";
            gridView1.Columns[26].Caption = "MENŞE";
            gridView1.Columns[27].Caption = "ŞEKİL";
            gridView1.Columns[28].Caption = "YÜZEY";
            gridView1.Columns[29].Caption = "EN / ET";
            gridView1.Columns[30].Caption = "ÇAP / KALINLIK";
            gridView1.Columns[31].Caption = "BOY";

            // Sets the display order of the visible columns. Column 27 shows first and 28 second,
            // and the quantity in column 7 comes last, at position 8.
            gridView1.Columns[27].VisibleIndex = 0;
            gridView1.Columns[28].VisibleIndex = 1;
            gridView1.Columns[25].VisibleIndex = 2;
            gridView1.Columns[26].VisibleIndex = 3;
            gridView1.Columns[4].VisibleIndex = 4;
            gridView1.Columns[30].VisibleIndex = 5;
            gridView1.Columns[29].VisibleIndex = 6;
            gridView1.Columns[31].VisibleIndex = 7;
            gridView1.Columns[7].VisibleIndex = 8;//Miktar

            // The cell acts purely as a button, because `DisableTextEditor` blocks typing. Each
            // click goes to `lotlariBelirleEdit_ButtonClick` for the focused row.
            RepositoryItemButtonEdit lotlariBelirleEdit = new RepositoryItemButtonEdit();
            lotlariBelirleEdit.ButtonClick += lotlariBelirleEdit_ButtonClick;
            lotlariBelirleEdit.Buttons[0].Kind = ButtonPredefines.Glyph;
            lotlariBelirleEdit.TextEditStyle = TextEditStyles.DisableTextEditor;
            lotlariBelirleEdit.Buttons[0].Image = Resources.icn24_trasfer;

            // Added after all generated columns, so it takes the next index and leaves 0 to 45
            // used above unchanged. It has no field name and holds no data; it only hosts the
            // button.
            gridView1.Columns.Add(new GridColumn()
            {
                Caption = "LOTLARI BELİRLE",

                UnboundType = DevExpress.Data.UnboundColumnType.Object,
                ColumnEdit = lotlariBelirleEdit,
                Visible = true
            });

            // Runs last so widths fit the new captions and the added button column.
            gridView1.BestFitColumns();
        }

        #endregion FORM EVENTS

        #region FUNCTION

        /// <summary>
        /// Needed after every replacement of `satirlar`, because the grid otherwise keeps showing
        /// the previous list object.
        /// </summary>
        private void VeriGetir()
        {
            gridControl1.DataSource = satirlar;
        }

        #endregion FUNCTION

        #region EVENTS

        private void lotlariBelirleEdit_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            // Column 1 of the focused row is treated as the item ID; zero or below stops with a
            // warning before the dialog opens.
            var itemID = MyExtension._ToIntegerR(gridView1.GetRowCellValue(gridView1.FocusedRowHandle, gridView1.Columns[1]));
            if (itemID <= 0)
            {
                MessageBox.Show("ÜRÜN SEÇİMİ YAPILMAMIŞTIR.", "KULLANICI BİLGİSİ", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // Column 35 is read as a boolean flag; when it is false, lots are not chosen for this
            // line.
            var lotlu = MyExtension._ToBooleanR(gridView1.GetRowCellValue(gridView1.FocusedRowHandle, gridView1.Columns[35]));
            if (!lotlu)
            {
                MessageBox.Show("SEÇİLEN ÜRÜN LOTSUZDUR.", "KULLANICI BİLGİSİ", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // The cast works because the grid is bound to a `List<clsAnaSiparisSatir>`, so each
            // row object is the list element itself and edits to it change `satirlar` directly.
            clsAnaSiparisSatir secilenSatir = gridView1.GetFocusedRow() as clsAnaSiparisSatir;

            // Collects lots already assigned to other lines of the same item, matched by `ItemID`
            // with the selected line excluded by `Gui`, and hands them to the dialog along with
            // the line's own lots.
            List<clsAnaLot_> digerSatirlarinLotlari = new List<clsAnaLot_>();
            foreach (var item in satirlar.Where(x => x.Gui != secilenSatir.Gui && x.ItemID == secilenSatir.ItemID).ToList())
            {
                digerSatirlarinLotlari.AddRange(item.REFERANS_LOTLARI);
            }

            frmReferansLotlari frm = new frmReferansLotlari(secilenSatir.ItemID, secilenSatir.Sekil, secilenSatir.Yuzey, secilenSatir.CapKalinlik, secilenSatir.EnEt, secilenSatir.CikisAdet, secilenSatir.Miktar.ToString(), secilenSatir.REFERANS_LOTLARI, clsGenel.User.ambarBilgileri.DEPO_ID, secilenSatir.BirimID, digerSatirlarinLotlari);
            // The dialog is modal, so its picked list is read only after it closes; an empty list
            // leaves the line unchanged. The list stays readable once the dialog is disposed.
            frm.ShowDialog();
            frm.Dispose();

            // Marks whether the first picked lot has been handled. The first lot rewrites the
            // selected line in place, and each later lot becomes a new line. Example: picking 3
            // lots keeps lot 1 on the selected line and appends two new lines for lots 2 and 3.
            var bos = 0;
            if (frm.liste.Count > 0)
            {
                foreach (var item in frm.liste)
                {
                    // Every picked lot is checked against its own length or kilo. Worked example:
                    // 3 pieces cut at 2000 each gives 6000, which must not exceed LotBoy on INOX;
                    // other firms compare the lot's kilo instead.
                    double cikilacakmiktar = item.Adet * item.CikilacakBoy;
                    bool lotuAsar = clsGenel.SecilenFirma == clsGenel.FirmaSecimi.INOX ? cikilacakmiktar > item.LotBoy : item.CikilacakKilo > item.LotKilo;
                    if (bos == 0)
                    {
                        // Matches on `Gui`, which is meant to identify just the selected line.
                        // Clearing its lots first makes every reopening of the dialog start from
                        // an empty assignment. The quantity fields are overwritten before the
                        // length or kilo check, so they take the lot's values even when the lot is
                        // then refused.
                        foreach (var formdata in satirlar.Where(x => x.Gui == secilenSatir.Gui).ToList())
                        {
                            formdata.REFERANS_LOTLARI.Clear();

                            formdata.CikilacakLotAdedi = item.Adet;
                            formdata.CikisAdet = item.CikilacakBoy;
                            formdata.adetHafiza = item.Adet;
                            formdata.Miktar = item.CikilacakKilo;

                            if (lotuAsar)
                            {
                                MessageBox.Show("TOPLAM KULLANILAN BOY LOT BOYUNU AŞAMAZ", "KULLANICI BİLGİSİ", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            }
                            else
                            {
                                formdata.REFERANS_LOTLARI.Add(item);
                                formdata.TamBoy = item.TAMBOY;
                            }
                        }
                        // Set after the first lot whether it was accepted or refused, so every
                        // remaining lot goes to the split branch.
                        bos = 1;
                    }
                    else
                    {
                        foreach (var formdata in satirlar.Where(x => x.Gui == secilenSatir.Gui).ToList())
                        {
                            // A fresh list for each new line keeps split lines from sharing one
                            // lot collection.
                            List<clsAnaLot_> lotlar = new List<clsAnaLot_>();

                            lotlar.Add(item);

                            // A further lot that does not fit is not added.
                            if (lotuAsar)
                            {
                                MessageBox.Show("TOPLAM KULLANILAN BOY LOT BOYUNU AŞAMAZ", "KULLANICI BİLGİSİ", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                continue;
                            }

                            // Counts visible lines across the whole list, including lines of other
                            // items, before each addition. Adding goes on while 13 or fewer are
                            // visible, so the list can reach 14 before this stops it.
                            if (satirlar.Where(x => x.visi == true).ToList().Count > 13)
                            {
                                MessageBox.Show("13 SATIRDAN FAZLA EKLEME YAPAMAZSINIZ\nLÜTFEN BAŞKA BİR SİPARİŞ FİŞİNDE DEVAM EDİNİZ", "KULLANICI BİLGİSİ", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                // Returning here skips the sort below; the grid is refreshed so
                                // the lines added before the limit are shown.
                                gridControl1.RefreshDataSource();
                                return;
                            }

                            // Copies the selected line's fields, but takes the quantity, cut
                            // length, piece count and full length from the lot. It gets a new
                            // `Gui` so later lookups by `Gui` can tell it apart. `SatirNo` is read
                            // before the add and serves only as a temporary number until save
                            // renumbers. `GUI_ID` is not set here, so save generates one.
                            satirlar.Add(new clsAnaSiparisSatir()
                            {
                                ID = formdata.ID,
                                BaslikID = formdata.BaslikID,
                                Aciklamasi = formdata.Aciklamasi,
                                Tur = formdata.Tur,
                                Birim = formdata.Birim,
                                BirimID = formdata.BirimID,
                                CapKalinlik = formdata.CapKalinlik,
                                CikilacakLotAdedi = item.Adet,
                                CikisAdet = item.CikilacakBoy,
                                EnEt = formdata.EnEt,
                                Fiyat = formdata.Fiyat,
                                Gui = Guid.NewGuid().ToString(),
                                Indirim = formdata.Indirim,
                                IndirimCesidi = formdata.IndirimCesidi,
                                ItemID = formdata.ItemID,
                                Kalite = formdata.Kalite,
                                KdvOran = formdata.KdvOran,
                                Kodu = formdata.Kodu,
                                Mensei = formdata.Mensei,
                                Miktar = item.CikilacakKilo,
                                MusteriStokKodu = formdata.MusteriStokKodu,
                                Ozellik = formdata.Ozellik,
                                REFERANS_LOTLARI = lotlar,
                                SatirKuru = formdata.SatirKuru,
                                SatirNo = satirlar.Count,
                                Sekil = formdata.Sekil,
                                Tedarikci = formdata.Tedarikci,
                                TeslimTarihi = formdata.TeslimTarihi,
                                UreticiKodu = formdata.UreticiKodu,
                                visi = true,
                                YuklenenMiktar = formdata.YuklenenMiktar,
                                Yuzey = formdata.Yuzey,
                                SeriLot = formdata.SeriLot,
                                TamBoy = item.TAMBOY,
                            });
                        }
                    }
                }

                // Sorting by item descending puts the appended split lines next to their source
                // line. `OrderByDescending` is stable, so lines of the same item keep their order.
                // It returns a new list, which is why `VeriGetir` must follow.
                satirlar = satirlar.OrderByDescending(x => x.ItemID).ToList();
                VeriGetir();
                gridControl1.RefreshDataSource();
                gridView1.BestFitColumns();
            }
        }

        private void btnKaydet_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Each kept line's old row is deleted first in the insert transaction below, so if
            // that transaction fails these rows stay; split rows copy the source ID, so the same
            // ID can be deleted more than once.
            List<TransacsionArgumanlari> tarms = new List<TransacsionArgumanlari>();
            // Only visible lines with an item, a positive quantity and at least one lot are saved.
            // Their old rows get deleted; lines that fail the filter keep their existing rows
            // untouched.
            List<clsAnaSiparisSatir> kaydedilecekSatirlar = satirlar.Where(x => x.ItemID != 0 && x.visi == true && x.Miktar > 0 && x.REFERANS_LOTLARI.Count > 0).ToList();
            foreach (var item in kaydedilecekSatirlar)
            {
                tarms.Add(new TransacsionArgumanlari { KomtTipi = CommandType.Text, Komut = $"DELETE FROM LANRERO_{clsGenel.User.firmaBilgileri.FirmaKodu}_SIPARIS_S WHERE ID = {item.ID}" });
            }

            int i = 1;
            foreach (var item in satirlar)
            {
                item.SatirNo = i++;
            }

            foreach (var satir in kaydedilecekSatirlar)
            {
                // Parameters for one insert, built fresh for each line; their names must match the
                // placeholders in the `INSERT` text below.
                List<KomutArgumanlari> kms = new List<KomutArgumanlari>();

                kms.Add(new KomutArgumanlari() { Parametre = satir.BaslikID, ParametreAdi = "@BASLIK_ID" });
                kms.Add(new KomutArgumanlari() { Parametre = satir.ItemID, ParametreAdi = "@ITEM_ID" });
                kms.Add(new KomutArgumanlari() { Parametre = satir.BirimID, ParametreAdi = "@BIRIM_ID" });
                kms.Add(new KomutArgumanlari() { Parametre = satir.Miktar, ParametreAdi = "@MIKTAR" });
                kms.Add(new KomutArgumanlari() { Parametre = 0, ParametreAdi = "@YUKLENEN_MIKTAR" });
                kms.Add(new KomutArgumanlari() { Parametre = satir.Fiyat, ParametreAdi = "@BIRIM_FIYAT" });
                kms.Add(new KomutArgumanlari() { Parametre = satir.IndirimCesidi, ParametreAdi = "@INDIRIM_TURU" });
                kms.Add(new KomutArgumanlari() { Parametre = satir.Indirim, ParametreAdi = "@INDIRIM" });
                kms.Add(new KomutArgumanlari() { Parametre = satir.KdvOran, ParametreAdi = "@KDV_ORAN" });
                kms.Add(new KomutArgumanlari() { Parametre = satir.KdvTutar, ParametreAdi = "@KDV_TUTAR" });
                kms.Add(new KomutArgumanlari() { Parametre = satir.CikilacakLotAdedi, ParametreAdi = "@CIKILACAK_BOY_ADEDI" });
                kms.Add(new KomutArgumanlari() { Parametre = satir.Tutar, ParametreAdi = "@TUTAR" });
                kms.Add(new KomutArgumanlari() { Parametre = satir.CikisAdet._ToString(), ParametreAdi = "@MUSTERI_STOK_KODU" });
                kms.Add(new KomutArgumanlari() { Parametre = satir.TeslimTarihi, ParametreAdi = "@TESLIM_TARIHI" });
                kms.Add(new KomutArgumanlari() { Parametre = satir.SatirNo, ParametreAdi = "@SATIR_NO" });
                kms.Add(new KomutArgumanlari() { Parametre = satir.Tur, ParametreAdi = "@TUR" });
                kms.Add(new KomutArgumanlari() { Parametre = clsGenel.User.ambarBilgileri.DEPO_ID, ParametreAdi = "@AMBAR_ID" });
                kms.Add(new KomutArgumanlari() { Parametre = satir.IlaveNot._ToString(), ParametreAdi = "@ILAVENOT" });
                kms.Add(new KomutArgumanlari() { Parametre = satir.TamBoy, ParametreAdi = "@TAM_BOY" });
                kms.Add(new KomutArgumanlari() { Parametre = satir.BOYMUKESIMMI._ToString(), ParametreAdi = "@BOYMU_KESIM_MI" });
                kms.Add(new KomutArgumanlari() { Parametre = satir.MUSTERIDEISLEMGORDUMU._ToString(), ParametreAdi = "@MUSTERIDE_ISLEM_GORDUMU" });
                kms.Add(new KomutArgumanlari() { Parametre = satir.ID, ParametreAdi = "@ANA_SIPARIS_SATIR_ID" });
                kms.Add(new KomutArgumanlari() { Parametre = satir.NAKLIYEODENDIMI._ToString(), ParametreAdi = "@NAKLIYE_ODENDI_MI" });

                // Every saved row needs a `GUI_ID`, because after the commit the lot references
                // find the new row's ID by `GUI_ID` and `BASLIK_ID`.
                if (satir.GUI_ID._ToStringIsEmpty())
                {
                    satir.GUI_ID = Guid.NewGuid().ToString();
                }

                kms.Add(new KomutArgumanlari() { Parametre = satir.GUI_ID, ParametreAdi = "@GUI_ID" });
                kms.Add(new KomutArgumanlari() { Parametre = satir.NOT._ToString(), ParametreAdi = "@PERSONEL_NOTU" });
                kms.Add(new KomutArgumanlari() { Parametre = satir.DisAlim, ParametreAdi = "@DIS_ALIM" });
                kms.Add(new KomutArgumanlari() { Parametre = satir.YOLDAKININ_REFERANSI, ParametreAdi = "@YOLDAKININ_REFERANSI" });

                // The unit multipliers are read per line, before and outside the transaction. With
                // no matching unit row, `@CARPAN1` and `@CARPAN2` are never added, even though the
                // insert text uses them.
                var birimCarpanlari = MyConnect.Instance.ExecuteReader(clsGenel.MyConnect, $"SELECT CARPAN1, CARPAN2 FROM LANRERO_{clsGenel.User.firmaBilgileri.FirmaKodu}_MALZEME_BIRIMI WHERE ID = {satir.BirimID}", CommandType.Text, 60, out MyConnect.Instance.exp);
                foreach (DataRow item in birimCarpanlari.Rows)
                {
                    kms.Add(new KomutArgumanlari() { Parametre = item[0]._ToDoubleR(), ParametreAdi = "@CARPAN1" });
                    kms.Add(new KomutArgumanlari() { Parametre = item[1]._ToDoubleR(), ParametreAdi = "@CARPAN2" });
                }

                // The last value is the literal 1, so every row written here has
                // `YOLDAKININ_REFERANSI_ATANDIMI` set.
                tarms.Add(new TransacsionArgumanlari()
                {
                    KomtTipi = CommandType.Text,
                    Komut = $"INSERT INTO LANRERO_{clsGenel.User.firmaBilgileri.FirmaKodu}_SIPARIS_S (BASLIK_ID, ITEM_ID, BIRIM_ID, MIKTAR, YUKLENEN_MIKTAR, BIRIM_FIYAT, KDV_ORAN, KDV_TUTAR, TUTAR, MUSTERI_STOK_KODU, TESLIM_TARIHI, INDIRIM_TURU, INDIRIM, SATIR_NO, CARPAN1, CARPAN2, TUR, AMBAR_ID, CIKILACAK_BOY_ADEDI, ILAVENOT, TAM_BOY, BOYMU_KESIM_MI, MUSTERIDE_ISLEM_GORDUMU, NAKLIYE_ODENDI_MI, ANA_SIPARIS_SATIR_ID, GUI_ID, PERSONEL_NOTU, DIS_ALIM, YOLDAKININ_REFERANSI, YOLDAKININ_REFERANSI_ATANDIMI) VALUES (@BASLIK_ID, @ITEM_ID, @BIRIM_ID, @MIKTAR, @YUKLENEN_MIKTAR, @BIRIM_FIYAT, @KDV_ORAN, @KDV_TUTAR, @TUTAR, @MUSTERI_STOK_KODU, @TESLIM_TARIHI, @INDIRIM_TURU, @INDIRIM, @SATIR_NO, @CARPAN1, @CARPAN2, @TUR, @AMBAR_ID, @CIKILACAK_BOY_ADEDI, @ILAVENOT, @TAM_BOY, @BOYMU_KESIM_MI, @MUSTERIDE_ISLEM_GORDUMU, @NAKLIYE_ODENDI_MI, @ANA_SIPARIS_SATIR_ID, @GUI_ID, @PERSONEL_NOTU, @DIS_ALIM, @YOLDAKININ_REFERANSI, 1)",
                    KomutArgumanDizisi = kms.ToArray()
                });

                kms = null;
            }

            // All deletes run before all inserts, in one transaction. When it returns false,
            // nothing below runs and the form stays open with `satirlar` unchanged.
            if (MyConnect.Instance.ExecuteNonQuery_WithTransaction(clsGenel.MyConnect, ref MyConnect.Instance.exp, tarms.ToArray()))
            {
                // Same filter as the saved set minus the lot condition; lines without lots are
                // then skipped just below.
                List<clsAnaSiparisSatir> miktarliSatirlar = satirlar.Where(x => x.ItemID != 0 && x.visi == true && x.Miktar > 0).ToList();

                foreach (var item in miktarliSatirlar)
                {
                    if (item.REFERANS_LOTLARI.Count > 0)
                    {
                        // Finds the row just inserted by the `GUI_ID` assigned before the insert,
                        // together with the header ID.
                        int satirID = MyConnect.Instance.ExecuteScalar_Int(clsGenel.MyConnect, $"SELECT ID FROM LANRERO_{clsGenel.User.firmaBilgileri.FirmaKodu}_SIPARIS_S WHERE GUI_ID = @GUI_ID AND BASLIK_ID = @BASLIK_ID", CommandType.Text, 60, out MyConnect.Instance.exp, new KomutArgumanlari()
                        {
                            Parametre = item.GUI_ID,
                            ParametreAdi = "@GUI_ID"
                        }, new KomutArgumanlari()
                        {
                            Parametre = item.BaslikID,
                            ParametreAdi = "@BASLIK_ID"
                        });
                        // Each lot reference is a separate command run after the transaction has
                        // committed, so these rows are not part of it.
                        foreach (var lotref in item.REFERANS_LOTLARI)
                        {
                            MyConnect.Instance.ExecuteScalar_Int(clsGenel.MyConnect, $"INSERT INTO LANRERO_{clsGenel.User.firmaBilgileri.FirmaKodu}_LOT_REFERANSLARI (SATIR_ID, LOT_ID, LOT_NO, LOT_BOY, LOT_KILO, CIKILACAK_BOY, CIKILACAK_KILO, GUI, ADET) VALUES (@SATIR_ID, @LOT_ID, @LOT_NO, @LOT_BOY, @LOT_KILO, @CIKILACAK_BOY, @CIKILACAK_KILO, @GUI, @ADET)", CommandType.Text, 60, out MyConnect.Instance.exp, new KomutArgumanlari()
                            {
                                Parametre = satirID,
                                ParametreAdi = "@SATIR_ID"
                            }, new KomutArgumanlari()
                            {
                                Parametre = lotref.ID,
                                ParametreAdi = "@LOT_ID"
                            }, new KomutArgumanlari()
                            {
                                Parametre = lotref.LotNo,
                                ParametreAdi = "@LOT_NO"
                            }, new KomutArgumanlari()
                            {
                                Parametre = lotref.LotBoy,
                                ParametreAdi = "@LOT_BOY"
                            }, new KomutArgumanlari()
                            {
                                Parametre = lotref.LotKilo,
                                ParametreAdi = "@LOT_KILO"
                            }, new KomutArgumanlari()
                            {
                                Parametre = lotref.CikilacakBoy,
                                ParametreAdi = "@CIKILACAK_BOY"
                            }, new KomutArgumanlari()
                            {
                                Parametre = lotref.CikilacakKilo,
                                ParametreAdi = "@CIKILACAK_KILO"
                            }, new KomutArgumanlari()
                            {
                                Parametre = lotref.Adet,
                                ParametreAdi = "@ADET"
                            }, new KomutArgumanlari()
                            {
                                Parametre = lotref.Gui,
                                ParametreAdi = "@GUI"
                            });
                        }
                    }
                }

                // Reached only after a successful commit; clearing the state and closing ends the
                // form's work.
                satirlar = null;
                tarms = null;
                Close();
            }
        }

        #endregion EVENTS
    }
}
