/*
 * Lets a user receive the lines of one transfer order and save them as receipt lines of type 52.
 * The constructor stores the order header id in _ID, and every later query depends on it. Load
 * reads each order line with its remaining quantity and, for lot-tracked material, its lot rows
 * into liste, then binds liste to a master-detail grid. The grid buttons toggle a line's approval
 * flag or its detail panel. Saving turns only the approved lines into FSATIR rows in one
 * transaction, writes their lot rows in a second one, and then closes the order header.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using MyLibrary;
using VALSAVIO.Genel;
using VALSAVIO.MalKabulYonetimi;
using static MyLibrary.MyConnect;

namespace VALSAVIO.AmbarTransferKabul
{
    //AMBAR TRANSFER KABUL BAŞLATAN FORM
    public partial class frmMalKabulBasla : DevExpress.XtraEditors.XtraForm
    {
        //BAŞLAMA BAŞLIĞININ IDSİ
        int _ID = 0;
        // MAL KABUL DEPOSU
        int _DepoID = 0;
        //BAŞLANAN AMBAR TRANSFER KABUL MODEL LİSTESİ
        List<clsModel> liste = new List<clsModel>();
        /// <summary>
        /// BaslikID becomes _ID, which keys every query on this form, so it must be the SIPARIS_B
        /// row being received. DepoID is only passed on to the depot-keeper dialog. tarih and fisNo
        /// are just displayed.
        /// </summary>
        public frmMalKabulBasla(int BaslikID, string tarih, string fisNo, int DepoID)
        {
            InitializeComponent();
            this.lblSiparisNo.Text = fisNo;
            this.lblTarih.Text = tarih;
            this._ID = BaslikID;
            this._DepoID = DepoID;
        }
        private void frmMalKabulBasla_Load(object sender, EventArgs e)
        {
            // The LEFT OUTER JOIN to the users table still returns the header's row when no depot
            // keeper is set, and UNVAN is then null. _ToString turns that into the label text.
            this.lblDepocu.Text = MyExtension._ToString(MyConnect.Instance.ExecuteScalar(clsGenel.MyConnect, $"SELECT UNVAN FROM LANRERO_{clsGenel.User.firmaBilgileri.FirmaKodu}_SIPARIS_B AS FB LEFT OUTER JOIN LANRERO_KULLANICILAR AS KL ON FB.DEPOCU_ID = KL.ID WHERE FB.ID = {_ID}", CommandType.Text, 60, out MyConnect.Instance.exp));
            //BAŞLANAN AMBAR TRANSFER KABUL MODEL LİSTESİ
            liste.Clear();
            // BAŞLANAN AMBAR TRANSFER KABULÜN SATIRLARINI DB'DEN ÇEKER
            string Sorgu = $@"SELECT FS.ID, MZ.KODU, TDK.ACIKLAMA, MNS.ACIKLAMA, SKL.ACIKLAMA, MZ.YUZEY, MZ.KALITE, MZ.EN_ET, MZ.CAP_KALINLIK, FS.MIKTAR - ISNULL((SELECT SUM(MIKTAR) FROM LANRERO_{clsGenel.User.firmaBilgileri.FirmaKodu}_FSATIR WHERE SIPARIS_SATIR_ID = FS.ID AND TURU=52), 0), FS.MUSTERI_STOK_KODU, MZ.SERI_LOT,FSS.ID FROM LANRERO_{clsGenel.User.firmaBilgileri.FirmaKodu}_SIPARIS_S AS FS LEFT OUTER JOIN LANRERO_{clsGenel.User.firmaBilgileri.FirmaKodu}_FSATIR AS FSS ON FS.ID=FSS.SIPARIS_SATIR_ID AND FSS.TURU<>52 LEFT OUTER JOIN LANRERO_{clsGenel.User.firmaBilgileri.FirmaKodu}_MALZEME AS MZ ON FS.ITEM_ID=MZ.ID LEFT OUTER JOIN LANRERO_{clsGenel.User.firmaBilgileri.FirmaKodu}_KATEGORI AS MNS ON MZ.MENSEI_ID = MNS.ID LEFT OUTER JOIN LANRERO_{clsGenel.User.firmaBilgileri.FirmaKodu}_KATEGORI AS SKL ON MZ.SEKIL_ID = SKL.ID  LEFT OUTER JOIN LANRERO_{clsGenel.User.firmaBilgileri.FirmaKodu}_KATEGORI AS TDK ON MZ.TEDARIKCI_ID = TDK.ID WHERE FS.BASLIK_ID = {_ID}";
            // Column 9 of the query is the ordered quantity minus the sum of all type 52 rows
            // already booked against that order line, and ISNULL makes that sum 0 when nothing has
            // been received yet. For example, 1000 ordered with 300 already received gives 700.
            // The join to FSATIR keeps only rows of other types, so there is one result row per
            // matching non-52 row, and one with a null column 12 when there is none.
            foreach (DataRow r in MyConnect.Instance.ExecuteReader(clsGenel.MyConnect, Sorgu, CommandType.Text, 60, out MyConnect.Instance.exp).Rows)
            {
                // A new lot list is made for each result row, so lots never carry over between
                // rows. It stays empty for material that is not lot-tracked.
                List<clsLot> cl = new List<clsLot>();
                // Lot details are loaded only for materials flagged SERI_LOT. Column 12 is the
                // joined FSATIR row id (the line that carried the order out, not a type 52
                // receipt row), and it is the key for the SERILOT lookup.
                if (MyExtension._ToBooleanR(r[11]))
                {
                    // Reads the lot number, length, quantity and piece count of every SERILOT row
                    // tied to that joined line id.
                    string SRG = $"SELECT [LOT_NO],[BOY],[MIKTAR],[ADET] FROM LANRERO_{clsGenel.User.firmaBilgileri.FirmaKodu}_SERILOT WHERE SATIR_ID={MyExtension._ToIntegerR(r[12])}";
                    DataRowCollection rows = MyConnect.Instance.ExecuteReader(clsGenel.MyConnect, SRG, CommandType.Text, 60, out MyConnect.Instance.exp).Rows;
                    foreach (DataRow row in rows)
                    {
                        // ReelKilo and KantarKg both start from the same SERILOT MIKTAR column.
                        // ReelKilo is the value the save step later sums as the line quantity.
                        cl.Add(new clsLot { LotNo = MyExtension._ToString(row[0]), ReelBoy = MyExtension._ToDoubleR(row[1]), ReelKilo = MyExtension._ToDoubleR(row[2]), KantarKg = MyExtension._ToDoubleR(row[2]), ADET = MyExtension._ToIntegerR(row[3]) });
                    }
                }
                // Each field is read by its position in the SELECT above, so adding or reordering
                // query columns shifts every mapping here. ONAYLANDIMI starts false, so nothing is
                // saved until a row is approved. TahminiBoyAraligi is parsed from the
                // MUSTERI_STOK_KODU column after MyTools' decimal separator replacement.
                liste.Add(new clsModel
                {
                    ID = MyExtension._ToIntegerR(r[0]),
                    UrunKodu = MyExtension._ToString(r[1]),
                    Tedarikci = MyExtension._ToString(r[2]),
                    Mensei = MyExtension._ToString(r[3]),
                    Sekil = MyExtension._ToString(r[4]),
                    Yuzey = MyExtension._ToString(r[5]),
                    Kalite = MyExtension._ToString(r[6]),
                    EnEt = MyExtension._ToDoubleR(r[7]),
                    CapKalinlik = MyExtension._ToDoubleR(r[8]),
                    ToplamAgirlik = MyExtension._ToDoubleR(r[9]),
                    TahminiBoyAraligi = MyExtension._ToDoubleR(MyExtension._ToString(r[10]).Replace(MyTools.Instance.OndalikYanSperator, MyTools.Instance.OndalikSperator)),
                    Lot = MyExtension._ToBooleanR(r[11]),
                    DETAYLAR = cl,
                    ONAYLANDIMI = false
                });
            }
            // The grid builds its columns from clsModel's public properties in declaration order,
            // and the index-based column code below depends on that order. The DETAYLAR list
            // property is what the grid offers as the detail level that the DETAYLAR button
            // expands.
            gridControl1.DataSource = liste;
            // GRID CONTROL VİEV ÜZERİNDEKİ KOLONLAR
            gridView1.Columns[0].Visible = gridView1.Columns[11].Visible = false;
            // Position 11 is hidden but still read as the lot flag when a detail expands, so it
            // must stay the Lot property.
            gridView1.Columns[1].Caption = "ÜRÜN KODU";
            gridView1.Columns[2].Caption = "TEDARİKÇİ";
            gridView1.Columns[3].Caption = "MENŞE";
            gridView1.Columns[4].Caption = "ŞEKİL";
            gridView1.Columns[5].Caption = "YÜZEY";
            gridView1.Columns[6].Caption = "KALİTE";
            gridView1.Columns[7].Caption = "EN / ET";
            gridView1.Columns[8].Caption = "ÇAP / KALINLIK";
            // Columns 1 to 7 occupy visible positions 0 to 6 because column 0 is hidden. Moving
            // column 8 to position 6 places ÇAP / KALINLIK ahead of EN / ET, which moves to
            // position 7.
            gridView1.Columns[8].VisibleIndex = 6;
            gridView1.Columns[9].Caption = "KG";
            gridView1.Columns[9].DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
            // N0 shows thousands grouping with no decimals, so a remaining weight of 1234.6
            // displays rounded as 1,235 in the current culture's format.
            gridView1.Columns[9].DisplayFormat.FormatString = "{0:N0}";
            gridView1.Columns[10].Caption = "BOY ARALIĞI";
            gridView1.Columns[10].DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
            gridView1.Columns[10].DisplayFormat.FormatString = "{0:N0}";
            // This runs before the two button columns are added, so only the bound columns are
            // centred.
            for (int i = 0; i < gridView1.Columns.Count; i++)
            {
                gridView1.Columns[i].AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            }
            //BUTTON EDİT
            var btn = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            // Btn_ButtonClick flips the approval state of the row. Its cell shows only the glyph,
            // because the text box is hidden.
            btn.ButtonClick += Btn_ButtonClick;
            btn.Buttons[0].Kind = DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph;
            btn.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            btn.Buttons[0].Image = global::VALSAVIO.Properties.Resources.icn24_trasfer;
            // VERİ DETAY
            var btn1 = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            // Btn1_ButtonClick opens or closes the lot detail of the row. Like the approval
            // button, it is an unbound Object column with no cell value.
            btn1.ButtonClick += Btn1_ButtonClick;
            btn1.Buttons[0].Kind = DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph;
            btn1.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            btn1.Buttons[0].Image = global::VALSAVIO.Properties.Resources.icn24_detaylar;

            // Both button columns are appended after the bound ones, so they take the last two
            // indexes.
            gridView1.Columns.Add(new DevExpress.XtraGrid.Columns.GridColumn() { Caption = "ONAYLA", UnboundType = DevExpress.Data.UnboundColumnType.Object, ColumnEdit = btn, Visible = true });
            gridView1.Columns.Add(new DevExpress.XtraGrid.Columns.GridColumn() { Caption = "DETAYLAR", UnboundType = DevExpress.Data.UnboundColumnType.Object, ColumnEdit = btn1, Visible = true });

            // Columns.Count now includes the two button columns. Stopping three short leaves both
            // button columns editable, which their button clicks need, and also leaves the bound
            // column just before them unlocked. All other bound columns become read-only.
            for (int i = 0; i < gridView1.Columns.Count - 3; i++)
            {
                gridView1.Columns[i].OptionsColumn.AllowEdit = false;
                gridView1.Columns[i].OptionsColumn.ReadOnly = true;
            }
            gridView1.BestFitColumns();
            // The last column is the DETAYLAR button, so setting its VisibleIndex to 0 shows it at
            // the far left. The approval button stays at the right end.
            gridView1.Columns[gridView1.Columns.Count - 1].VisibleIndex = 0;
            // SATIRLAR ÜZERİNDE DÜZENLEMELER YAPILIYOR
            satirlariDuzenle(liste);
        }
        void satirlariDuzenle(List<clsModel> liste)
        {
        }

        /// <summary>
        /// This toggles the detail panel of the focused row, by that row's own state.
        /// </summary>
        private void Btn1_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            // Works on FocusedRowHandle, so it relies on the clicked row being the focused one.
            if (gridView1.GetMasterRowExpanded(gridView1.FocusedRowHandle))
            {
                // Return here so the same click does not expand the row it has just collapsed.
                gridView1.CollapseMasterRow(gridView1.FocusedRowHandle);
                return;
            }
            // Expanding raises MasterRowExpanded, which sets the captions, formats and totals of
            // the detail view.
            gridView1.ExpandMasterRow(gridView1.FocusedRowHandle);
        }

        /// <summary>
        /// This flips the approval state of the focused row. Any open detail is collapsed first.
        /// </summary>
        private void Btn_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            // Collapsing first means an approval click never leaves the lot detail of the toggled
            // row open.
            gridView1.CollapseMasterRow(gridView1.FocusedRowHandle);
            // The focused row's own item is toggled, so sorting or filtering the grid does not
            // change which line is approved.
            var satir = (clsModel)gridView1.GetFocusedRow();
            // The flag lives on the clsModel object inside liste, and the save step reads only
            // that flag, so toggling twice leaves the line out of the save.
            satir.ONAYLANDIMI = !satir.ONAYLANDIMI;
            // Assigns the same list again and refits the column widths around the changed value.
            gridControl1.DataSource = liste;
            gridView1.BestFitColumns();
        }

        /// <summary>
        /// Runs each time a master row's lot detail opens, and sets up the detail view the grid
        /// built from clsLot. Column indexes follow clsLot's property order.
        /// </summary>
        private void gridView1_MasterRowExpanded(object sender, DevExpress.XtraGrid.Views.Grid.CustomMasterRowEventArgs e)
        {
            // e.RowHandle and e.RelationIndex pick the detail view that was just opened, not the
            // focused row.
            GridView detailView = gridView1.GetDetailView(e.RowHandle, e.RelationIndex) as GridView;
            detailView.Columns[0].Visible = detailView.Columns[5].Visible = false;
            detailView.Columns[1].Caption = "LOT NO";
            detailView.Columns[2].Caption = "BOY";
            detailView.Columns[3].Caption = "TAH. KG";
            detailView.Columns[4].Caption = "KANTAR KG";
            // Reads the hidden lot flag of the expanding row. For rows that are not lot-tracked,
            // the lot number and length columns are hidden as well.
            if (!MyExtension._ToBooleanR(gridView1.GetRowCellValue(e.RowHandle, gridView1.Columns[11])))
            {
                detailView.Columns[1].Visible = detailView.Columns[2].Visible = false;
            }
            detailView.Columns[2].DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            detailView.Columns[3].DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            detailView.Columns[4].DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            // Length, estimated kg and scale kg all show whole numbers with grouping, the same as
            // the master KG column.
            detailView.Columns[2].DisplayFormat.FormatString = detailView.Columns[3].DisplayFormat.FormatString = detailView.Columns[4].DisplayFormat.FormatString = "{0:N0}";
            detailView.OptionsBehavior.Editable = false;
            detailView.OptionsBehavior.ReadOnly = true;

            // Each expansion first clears and then adds one Sum per column 2 to 4, so expanding
            // again never stacks a second total. For example, lot lengths 3000 and 2500 show a
            // footer of 5,500.
            for (int i = 2; i < 5; i++)
            {
                detailView.Columns[i].Summary.Clear();
                detailView.Columns[i].Summary.Add(DevExpress.Data.SummaryItemType.Sum, detailView.Columns[i].FieldName, "{0:N0}");
            }
            // Column 5 is hidden again here together with column 6, so the detail shows only lot
            // number, length, estimated kg and scale kg.
            detailView.Columns[5].Visible = detailView.Columns[6].Visible = false;
            detailView.BestFitColumns();
        }

        /// <summary>
        /// Saves only after a Yes answer. The form closes only when KayitIslemleri reports success,
        /// so after a failure the user can change approvals and try again.
        /// </summary>
        private void btnKaydet_Click(object sender, EventArgs e)
        {
            DialogResult drs = MessageBox.Show("İŞLEMLERİNİZ KAYDEDİLECEKTİR.\nONAYLIYOR MUSUNUZ?", "KULLANICI BİLGİSİ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (drs == DialogResult.Yes)
            {
                if (KayitIslemleri())
                {
                    MessageBox.Show("AMBAR TRANSFER KAYDI BAŞARILI!", "KULLANICI BİLGİSİ", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    this.Close();
                }
                else
                {
                    // MyConnect.Instance.exp is a shared field that every database call
                    // overwrites, so it shows the error of the last call made during the save.
                    MessageBox.Show($"AMBAR TRANSFER KAYDI BAŞARISIZ.\nHata===>{MyExtension._ToString(MyConnect.Instance.exp)}!", "KULLANICI BİLGİSİ", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
        }
        /// <summary>
        /// Builds receipt lines from the approved rows, writes them in one transaction, writes
        /// their lot rows in a second one, and then marks the order header. It returns true only
        /// when both transactions succeed.
        /// </summary>
        bool KayitIslemleri()
        {
            // sonuc stays false unless both transactions succeed, so an early failure returns
            // false without any further writes.
            bool sonuc = false;
            // BAŞLANAN MAL KABULÜN ID'Sİ
            int kabulBaslikId = MyConnect.Instance.ExecuteScalar_Int(clsGenel.MyConnect, $"SELECT TOP 1 BASLIK_ID FROM LANRERO_{clsGenel.User.firmaBilgileri.FirmaKodu}_FSATIR WHERE SIPARIS_BASLIK_ID={_ID}", CommandType.Text, 60, out MyConnect.Instance.exp);
            // BAŞLANAN MAL KABULÜN SATIR LİSTESİ
            List<clsSiparisSatir> ls = new List<clsSiparisSatir>();
            //BAŞLANAN MAL KABULÜN SATIR NOSU
            int satirNo = 1;

            // ToList takes a snapshot of the approved rows, so later changes to liste do not
            // affect this loop.
            foreach (var item in liste.Where(X => X.ONAYLANDIMI).ToList())
            {
                // For lot-tracked lines, the quantity is the sum of the lot quantities, not the
                // remaining order quantity.
                if (item.Lot)
                {
                    // A lot line whose lots add up to zero is left out entirely. With lots of 400,
                    // 250 and 0 kg, two lot records are built and the line quantity is 650.
                    if (item.DETAYLAR.Sum(x => x.ReelKilo) > 0)
                    {
                        List<clsSeriLot> sc = new List<clsSeriLot>();
                        if (item.Lot)
                        {
                            // Only lots with a positive quantity become SERILOT records, so a zero
                            // lot is neither written nor counted.
                            foreach (var L in item.DETAYLAR.Where(x => x.ReelKilo > 0).ToList())
                            {
                                sc.Add(new clsSeriLot
                                {
                                    Miktar = L.ReelKilo,
                                    LotNo = L.LotNo,
                                    Aciklama = "",
                                    ReelBoy = L.ReelBoy,
                                    En_Et = 0,
                                    Cap_Kalinlik = 0,
                                    TahMiktar = L.ReelKilo,
                                    ReelMiktar = L.ReelKilo,
                                    TahBoy = L.ReelBoy,
                                    GIRIS_ID = L.ID,
                                    ADET = L.ADET
                                });
                            }
                        }


                        // Price, unit, multipliers, discount and VAT are read again from the order
                        // line itself, because clsModel does not carry them.
                        foreach (DataRow R in MyConnect.Instance.ExecuteReader(clsGenel.MyConnect, $"SELECT FS.ID, BASLIK_ID, ITEM_ID, FS.BIRIM_ID, BIRIM_FIYAT, FS.CARPAN1, FS.CARPAN2, INDIRIM_TURU, INDIRIM, FS.KDV_ORAN, MZ.SERI_LOT FROM LANRERO_{clsGenel.User.firmaBilgileri.FirmaKodu}_SIPARIS_S AS FS LEFT OUTER JOIN LANRERO_{clsGenel.User.firmaBilgileri.FirmaKodu}_MALZEME AS MZ ON FS.ITEM_ID = MZ.ID WHERE FS.ID = {item.ID}", CommandType.Text, 60, out MyConnect.Instance.exp).Rows)
                        {
                            // Every receipt line is built as type 52 with zero konsinye, irsaliye
                            // and rezerv links, and ID 0 marks it as a new row. The sc list goes
                            // with it for the lot pass after the insert.
                            ls.Add(new clsSiparisSatir
                            {
                                SIPARIS_SATIR_ID = MyExtension._ToIntegerR(R[0]),
                                SIPARIS_BASLIK_ID = MyExtension._ToIntegerR(R[1]),
                                ItemID = MyExtension._ToIntegerR(R[2]),
                                BirimID = MyExtension._ToIntegerR(R[3]),
                                Miktar = item.DETAYLAR.Sum(x => x.ReelKilo),
                                Fiyat = MyExtension._ToDoubleR(R[4]),
                                Carpan1 = MyExtension._ToDoubleR(R[5]),
                                Carpan2 = MyExtension._ToDoubleR(R[6]),
                                IndirimCesidi = MyExtension._ToBooleanR(R[7]),
                                Indirim = MyExtension._ToDoubleR(R[8]),
                                KdvOran = MyExtension._ToDoubleR(R[9]),
                                SeriLot = MyExtension._ToBooleanR(R[10]),
                                SeriLotlar = sc,
                                KonsinyeMiktar = 0,
                                MusteriStokKodu = "",
                                IrsaliyeB_ID = 0,
                                IrsaliyeS_ID = 0,
                                Kategori = "",
                                Kodu = "",
                                SATIR_NO = satirNo++,
                                TeslimTarihi = DateTime.Now,
                                Turu = 52,
                                UreticiKodu = "",
                                visi = true,
                                YuklenenMiktar = 0,
                                ID = 0,                                    //SATIR_ID
                                KonsinyeB_ID = 0,       //KONSINYE BAŞLIK ID
                                KonsinyeS_ID = 0,       //KONSINYE SATIR ID
                                RezervB_ID = 0,       //REZERV BAŞLIK ID
                                RezervS_ID = 0,       //REZERV SATIR ID
                                Aciklamasi = "",
                                Birim = "",
                            });
                        }
                    }
                }
                else
                {
                    // Non-lot lines read the same order-line columns as the lot branch.
                    foreach (DataRow R in MyConnect.Instance.ExecuteReader(clsGenel.MyConnect, $"SELECT FS.ID, BASLIK_ID, ITEM_ID, FS.BIRIM_ID, BIRIM_FIYAT, FS.CARPAN1, FS.CARPAN2, INDIRIM_TURU, INDIRIM, FS.KDV_ORAN, MZ.SERI_LOT FROM LANRERO_{clsGenel.User.firmaBilgileri.FirmaKodu}_SIPARIS_S AS FS LEFT OUTER JOIN LANRERO_{clsGenel.User.firmaBilgileri.FirmaKodu}_MALZEME AS MZ ON FS.ITEM_ID = MZ.ID WHERE FS.ID = {item.ID}", CommandType.Text, 60, out MyConnect.Instance.exp).Rows)
                    {
                        // Here Miktar is ToplamAgirlik, the remaining quantity computed on Load,
                        // and the empty lot list keeps this line out of the lot pass.
                        ls.Add(new clsSiparisSatir
                        {
                            SIPARIS_SATIR_ID = MyExtension._ToIntegerR(R[0]),
                            SIPARIS_BASLIK_ID = MyExtension._ToIntegerR(R[1]),
                            ItemID = MyExtension._ToIntegerR(R[2]),
                            BirimID = MyExtension._ToIntegerR(R[3]),
                            Miktar = item.ToplamAgirlik,
                            Fiyat = MyExtension._ToDoubleR(R[4]),
                            Carpan1 = MyExtension._ToDoubleR(R[5]),
                            Carpan2 = MyExtension._ToDoubleR(R[6]),
                            IndirimCesidi = MyExtension._ToBooleanR(R[7]),
                            Indirim = MyExtension._ToDoubleR(R[8]),
                            KdvOran = MyExtension._ToDoubleR(R[9]),
                            SeriLot = MyExtension._ToBooleanR(R[10]),
                            SeriLotlar = new List<clsSeriLot>(),
                            KonsinyeMiktar = 0,
                            MusteriStokKodu = "",
                            IrsaliyeB_ID = 0,
                            IrsaliyeS_ID = 0,
                            Kategori = "",
                            Kodu = "",
                            SATIR_NO = satirNo++,
                            TeslimTarihi = DateTime.Now,
                            Turu = 52,
                            UreticiKodu = "",
                            visi = true,
                            YuklenenMiktar = 0,
                            ID = 0,                                    //SATIR_ID
                            KonsinyeB_ID = 0,       //KONSINYE BAŞLIK ID
                            KonsinyeS_ID = 0,       //KONSINYE SATIR ID
                            RezervB_ID = 0,       //REZERV BAŞLIK ID
                            RezervS_ID = 0,       //REZERV SATIR ID
                            Aciklamasi = "",
                            Birim = "",
                        });
                    }
                }
            }
            // Gathers one parameterised INSERT per receipt line, so they can all be run in a
            // single transaction.
            List<TransacsionArgumanlari> tl = new List<TransacsionArgumanlari>();
            // SATIR LİSTESİ İÇİN KAYIT HAZIRLIĞI
            foreach (var item in ls.Where(x => x.ItemID != 0 && x.visi && x.Miktar > 0).ToList())
            {
                // Both builders set TeslimTarihi to DateTime.Now, so this parameter carries the
                // time of the save. DBNull is used only for an unset date.
                var tarih = item.TeslimTarihi == DateTime.MinValue ? DBNull.Value : (Object)(item.TeslimTarihi);
                List<KomutArgumanlari> komlar = new List<KomutArgumanlari>();
                // Every line goes under the receipt header found at the start, not under the order
                // header _ID.
                komlar.Add(new KomutArgumanlari { Parametre = kabulBaslikId, ParametreAdi = "@BASLIK_ID" });
                // Link ids of zero are sent as DBNull so the row stores NULL instead of 0. The
                // same rule applies to each link id below.
                if (item.SIPARIS_SATIR_ID == 0)
                {
                    komlar.Add(new KomutArgumanlari { Parametre = DBNull.Value, ParametreAdi = "@SIPARIS_SATIR_ID" });
                }
                else
                {
                    komlar.Add(new KomutArgumanlari { Parametre = item.SIPARIS_SATIR_ID, ParametreAdi = "@SIPARIS_SATIR_ID" });
                }
                // The order header link is also left NULL when the line type equals
                // MalSevkiyatYonetimi.FisTipi.UretimTuketim.
                if (item.SIPARIS_BASLIK_ID == 0 || item.Turu == (int)MalSevkiyatYonetimi.FisTipi.UretimTuketim)
                {
                    komlar.Add(new KomutArgumanlari { Parametre = DBNull.Value, ParametreAdi = "@SIPARIS_BASLIK_ID" });
                }
                else
                {
                    komlar.Add(new KomutArgumanlari { Parametre = item.SIPARIS_BASLIK_ID, ParametreAdi = "@SIPARIS_BASLIK_ID" });
                }
                if (item.KonsinyeS_ID == 0)
                {
                    komlar.Add(new KomutArgumanlari { Parametre = DBNull.Value, ParametreAdi = "@KONSINYE_SATIR_ID" });
                }
                else
                {
                    komlar.Add(new KomutArgumanlari { Parametre = item.KonsinyeS_ID, ParametreAdi = "@KONSINYE_SATIR_ID" });
                }
                if (item.KonsinyeB_ID == 0)
                {
                    komlar.Add(new KomutArgumanlari { Parametre = DBNull.Value, ParametreAdi = "@KONSINYE_BASLIK_ID" });
                }
                else
                {
                    komlar.Add(new KomutArgumanlari { Parametre = item.KonsinyeB_ID, ParametreAdi = "@KONSINYE_BASLIK_ID" });
                }
                if (item.IrsaliyeS_ID == 0)
                {
                    komlar.Add(new KomutArgumanlari { Parametre = DBNull.Value, ParametreAdi = "@IRSALIYE_SATIR_ID" });
                }
                else
                {
                    komlar.Add(new KomutArgumanlari { Parametre = item.IrsaliyeS_ID, ParametreAdi = "@IRSALIYE_SATIR_ID" });
                }
                if (item.IrsaliyeB_ID == 0)
                {
                    komlar.Add(new KomutArgumanlari { Parametre = DBNull.Value, ParametreAdi = "@IRSALIYE_BASLIK_ID" });
                }
                else
                {
                    komlar.Add(new KomutArgumanlari { Parametre = item.IrsaliyeB_ID, ParametreAdi = "@IRSALIYE_BASLIK_ID" });
                }
                if (item.RezervS_ID == 0)
                {
                    komlar.Add(new KomutArgumanlari { Parametre = DBNull.Value, ParametreAdi = "@REZERV_SATIR_ID" });
                }
                else
                {
                    komlar.Add(new KomutArgumanlari { Parametre = item.RezervS_ID, ParametreAdi = "@REZERV_SATIR_ID" });
                }
                if (item.RezervB_ID == 0)
                {
                    komlar.Add(new KomutArgumanlari { Parametre = DBNull.Value, ParametreAdi = "@REZERV_BASLIK_ID" });
                }
                else
                {
                    komlar.Add(new KomutArgumanlari { Parametre = item.RezervB_ID, ParametreAdi = "@REZERV_BASLIK_ID" });
                }
                komlar.Add(new KomutArgumanlari { Parametre = 52, ParametreAdi = "@TURU" });
                komlar.Add(new KomutArgumanlari { Parametre = item.ItemID, ParametreAdi = "@ITEM_ID" });
                // The receiving depot is the current user's DEPO_ID, not the _DepoID given to the
                // constructor.
                komlar.Add(new KomutArgumanlari { Parametre = clsGenel.User.ambarBilgileri.DEPO_ID, ParametreAdi = "@AMBAR_ID" });
                komlar.Add(new KomutArgumanlari { Parametre = item.BirimID, ParametreAdi = "@BIRIM_ID" });
                komlar.Add(new KomutArgumanlari { Parametre = item.Miktar, ParametreAdi = "@MIKTAR" });
                komlar.Add(new KomutArgumanlari { Parametre = 0, ParametreAdi = "@YUKLENEN_MIKTAR" });
                komlar.Add(new KomutArgumanlari { Parametre = item.Fiyat, ParametreAdi = "@BIRIM_FIYAT" });
                komlar.Add(new KomutArgumanlari { Parametre = item.IndirimCesidi, ParametreAdi = "@INDIRIM_TURU" });
                komlar.Add(new KomutArgumanlari { Parametre = item.KdvOran, ParametreAdi = "@KDV_ORAN" });
                // KdvTutar and Tutar are read from clsSiparisSatir's own members. This method
                // never assigns them.
                komlar.Add(new KomutArgumanlari { Parametre = item.KdvTutar, ParametreAdi = "@KDV_TUTAR" });
                komlar.Add(new KomutArgumanlari { Parametre = item.Tutar, ParametreAdi = "@TUTAR" });
                komlar.Add(new KomutArgumanlari { Parametre = item.MusteriStokKodu, ParametreAdi = "@MUSTERI_STOK_KODU" });
                komlar.Add(new KomutArgumanlari { Parametre = tarih, ParametreAdi = "@TESLIM_TARIHI" });
                komlar.Add(new KomutArgumanlari { Parametre = item.SeriLot, ParametreAdi = "@SERI_LOT" });
                komlar.Add(new KomutArgumanlari { Parametre = item.SATIR_NO, ParametreAdi = "@SATIR_NO" });
                komlar.Add(new KomutArgumanlari { Parametre = DBNull.Value, ParametreAdi = "@REZERV_TARIHI" });
                komlar.Add(new KomutArgumanlari { Parametre = 0, ParametreAdi = "@ADET_GRAMI" });
                komlar.Add(new KomutArgumanlari { Parametre = "", ParametreAdi = "@LOT_NO" });
                komlar.Add(new KomutArgumanlari { Parametre = item.Indirim, ParametreAdi = "@INDIRIM" });
                komlar.Add(new KomutArgumanlari { Parametre = "", ParametreAdi = "@SATIR_REFERANSI" });
                komlar.Add(new KomutArgumanlari { Parametre = item.Carpan1, ParametreAdi = "@CARPAN1" });
                komlar.Add(new KomutArgumanlari { Parametre = item.Carpan2, ParametreAdi = "@CARPAN2" });
                // Each line receives a new GUID here. It is stored as GUI_ID and is the only key
                // used later to find the new line's id for its lots, or to delete the line if the
                // lot write fails.
                if (item.Guid_ == null)
                {
                    item.Guid_ = MyExtension._ToString(Guid.NewGuid());
                }
                komlar.Add(new KomutArgumanlari { Parametre = item.Guid_, ParametreAdi = "@GUI_ID" });
                // Column list and parameter names must match one-to-one. Any column added to the
                // INSERT needs its parameter added to komlar above.
                tl.Add(new TransacsionArgumanlari { KomtTipi = CommandType.Text, Komut = $"INSERT INTO LANRERO_{clsGenel.User.firmaBilgileri.FirmaKodu}_FSATIR (BASLIK_ID, SIPARIS_SATIR_ID, TURU, ITEM_ID, BIRIM_ID, MIKTAR, YUKLENEN_MIKTAR, BIRIM_FIYAT, INDIRIM_TURU, INDIRIM, KDV_ORAN, KDV_TUTAR, TUTAR, MUSTERI_STOK_KODU, TESLIM_TARIHI, AMBAR_ID, SERI_LOT, SATIR_NO, KONSINYE_SATIR_ID, KONSINYE_BASLIK_ID, REZERV_TARIHI, SIPARIS_BASLIK_ID, IRSALIYE_SATIR_ID, IRSALIYE_BASLIK_ID, REZERV_SATIR_ID, REZERV_BASLIK_ID, ADET_GRAMI, LOT_NO, SATIR_REFERANSI, CARPAN1, CARPAN2, GUI_ID) VALUES (@BASLIK_ID, @SIPARIS_SATIR_ID, @TURU, @ITEM_ID, @BIRIM_ID, @MIKTAR, @YUKLENEN_MIKTAR, @BIRIM_FIYAT, @INDIRIM_TURU, @INDIRIM, @KDV_ORAN, @KDV_TUTAR, @TUTAR, @MUSTERI_STOK_KODU, @TESLIM_TARIHI, @AMBAR_ID, @SERI_LOT, @SATIR_NO, @KONSINYE_SATIR_ID, @KONSINYE_BASLIK_ID, @REZERV_TARIHI, @SIPARIS_BASLIK_ID, @IRSALIYE_SATIR_ID, @IRSALIYE_BASLIK_ID, @REZERV_SATIR_ID, @REZERV_BASLIK_ID, @ADET_GRAMI, @LOT_NO, @SATIR_REFERANSI, @CARPAN1, @CARPAN2, @GUI_ID)", KomutArgumanDizisi = komlar.ToArray() });
                komlar = null;
            }

            // Receipt lines are written in one transaction first, because lot records need the new
            // line ids. If that transaction fails, it writes none of them and the save fails.
            if (MyConnect.Instance.ExecuteNonQuery_WithTransaction(clsGenel.MyConnect, ref MyConnect.Instance.exp, tl.ToArray()))
            {
                tl = null;
                tl = new List<TransacsionArgumanlari>();
                // Only lines that carry lot records take part. Non-lot lines were given empty
                // lists.
                if (ls.Where(x => x.SeriLotlar.Count > 0).ToList().Count > 0)
                    foreach (var item in ls.Where(x => x.SeriLotlar.Count > 0).ToList())
                    {
                        if (item.SeriLotlar == null)
                        {
                            item.SeriLotlar = new List<clsSeriLot>();
                        }
                        foreach (var item0 in item.SeriLotlar)
                        {
                            // Finds the id of the line just inserted, by receipt header, this
                            // line's GUID and type 52. All lots of one line receive the same id,
                            // because the lookup repeats the same query.
                            int satirId = MyConnect.Instance.ExecuteScalar_Int(clsGenel.MyConnect, $"SELECT ID FROM LANRERO_{clsGenel.User.firmaBilgileri.FirmaKodu}_FSATIR WHERE BASLIK_ID = {kabulBaslikId} AND GUI_ID = '{item.Guid_}' AND TURU = 52", CommandType.Text, 60, out MyConnect.Instance.exp);
                            // The lot records are collected in tl and written together by the
                            // transaction below. G_C is false, BARKOD_NO is empty, and SKT is the
                            // database time.
                            tl.Add(new TransacsionArgumanlari { KomtTipi = CommandType.Text, Komut = $"INSERT INTO LANRERO_{clsGenel.User.firmaBilgileri.FirmaKodu}_SERILOT (TURU, SATIR_ID, ITEM_ID, BIRIM_ID, MIKTAR, LOT_NO, ACIKLAMA, SKT, BARKOD_NO, AMBAR_ID, BOY, EN_ET, CAP_KALINLIK, TAH_MIKTAR, REEL_MIKTAR, G_C,ADET) VALUES (@TURU, @SATIR_ID, @ITEM_ID, @BIRIM_ID, @MIKTAR, @LOT_NO, @ACIKLAMA, GETDATE(), '', @AMBAR_ID, @BOY, @EN_ET, @CAP_KALINLIK, @TAH_MIKTAR, @REEL_MIKTAR, @G_C,@ADET)", KomutArgumanDizisi = new[] { new KomutArgumanlari { Parametre = 52, ParametreAdi = "@TURU", }, new KomutArgumanlari { Parametre = satirId, ParametreAdi = "@SATIR_ID" }, new KomutArgumanlari { Parametre = item.ItemID, ParametreAdi = "@ITEM_ID" }, new KomutArgumanlari { Parametre = item.BirimID, ParametreAdi = "@BIRIM_ID" }, new KomutArgumanlari { Parametre = item0.Miktar, ParametreAdi = "@MIKTAR" }, new KomutArgumanlari { Parametre = item0.LotNo, ParametreAdi = "@LOT_NO" }, new KomutArgumanlari { Parametre = MyExtension._ToString(item0.Aciklama), ParametreAdi = "@ACIKLAMA" }, new KomutArgumanlari { Parametre = clsGenel.User.ambarBilgileri.DEPO_ID, ParametreAdi = "@AMBAR_ID" }, new KomutArgumanlari { Parametre = item0.ReelBoy, ParametreAdi = "@BOY" }, new KomutArgumanlari { Parametre = item0.En_Et, ParametreAdi = "@EN_ET" }, new KomutArgumanlari { Parametre = item0.Cap_Kalinlik, ParametreAdi = "@CAP_KALINLIK" }, new KomutArgumanlari { Parametre = item0.TahMiktar, ParametreAdi = "@TAH_MIKTAR" }, new KomutArgumanlari { Parametre = false, ParametreAdi = "@G_C" }, new KomutArgumanlari { Parametre = item0.ReelMiktar, ParametreAdi = "@REEL_MIKTAR" }, new KomutArgumanlari { Parametre = item0.ADET, ParametreAdi = "@ADET" } } });
                        }
                    }
                // The second transaction writes all lot rows together, so a failure leaves none of
                // them behind.
                if (MyConnect.Instance.ExecuteNonQuery_WithTransaction(clsGenel.MyConnect, ref MyConnect.Instance.exp, tl.ToArray()))
                {
                    tl = null;
                    // sonuc is set before the header update, and that update's result is not
                    // checked, so the return value reflects only the two transactions.
                    sonuc = true;
                    // AMBAR TRANSFER KABUL BAŞLIĞI AÇIK İSE KAPATILIYOR...
                    MyConnect.Instance.ExecuteNonQuery(clsGenel.MyConnect, $"UPDATE LANRERO_{clsGenel.User.firmaBilgileri.FirmaKodu}_SIPARIS_B SET ACIK_MI=2 WHERE ID={_ID}", CommandType.Text, 60, out MyConnect.Instance.exp);
                }
                else
                {
                    // The lot transaction wrote nothing, so only the lines this save committed are
                    // deleted again, found by header, GUID and type 52.
                    foreach (var item in ls) MyConnect.Instance.ExecuteNonQuery(clsGenel.MyConnect, $"delete from LANRERO_{clsGenel.User.firmaBilgileri.FirmaKodu}_FSATIR WHERE TURU=52 AND BASLIK_ID={kabulBaslikId} AND GUI_ID=@GUI_ID", CommandType.Text, 60, out MyConnect.Instance.exp, new KomutArgumanlari { Parametre = MyExtension._ToString(item.Guid_), ParametreAdi = "@GUI_ID" });
                    // After the rollback deletes, the save reports failure, and the button handler
                    // shows the last error text.
                    sonuc = false;
                }
            }

            // true only when the lines and the lot rows were both committed.
            return sonuc;
        }
        /// <summary>
        /// Asks before closing without saving. Approvals exist only in liste, and nothing is
        /// written until KayitIslemleri runs, so closing drops them.
        /// </summary>
        private void btnKapat_Click(object sender, EventArgs e)
        {
            DialogResult drs = MessageBox.Show("İŞLEMLERİNİZ KAYDEDİLMEYECEKTİR.\nONAYLIYOR MUSUNUZ?", "KULLANICI BİLGİSİ", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation);
            if (drs == DialogResult.Yes)
            {
                // Closing here writes nothing to the database.
                this.Close();
            }
        }
        /// <summary>
        /// Lets the user change the order's depot keeper and then shows whatever keeper the header
        /// holds afterwards.
        /// </summary>
        private void btnDepocuDegistir_Click(object sender, EventArgs e)
        {

            // The current keeper id is passed so the dialog opens with the present choice.
            int depocuId = MyConnect.Instance.ExecuteScalar_Int(clsGenel.MyConnect, $"SELECT DEPOCU_ID FROM LANRERO_{clsGenel.User.firmaBilgileri.FirmaKodu}_SIPARIS_B WHERE ID = {this._ID}", CommandType.Text, 60, out MyConnect.Instance.exp);
            // ShowDialog blocks until the dialog closes, so the label below is refreshed only
            // after any change has been made.
            new MalSevkiyatYonetimi.frmDepocuSecimi(this._ID, this._DepoID, depocuId, true).ShowDialog();
            // Uses the same name query as Load, so a header left without a keeper gives an empty
            // label.
            this.lblDepocu.Text = MyExtension._ToString(MyConnect.Instance.ExecuteScalar(clsGenel.MyConnect, $"SELECT UNVAN FROM LANRERO_{clsGenel.User.firmaBilgileri.FirmaKodu}_SIPARIS_B AS FB LEFT OUTER JOIN LANRERO_KULLANICILAR AS KL ON FB.DEPOCU_ID = KL.ID WHERE FB.ID = {_ID}", CommandType.Text, 60, out MyConnect.Instance.exp));
        }
    }
}
