/*
 * Runs the shipment of one order. The constructor stores the order and warehouse IDs. Load then
 * reads the warehouse keeper and the lines still to ship into liste and binds the master grid to
 * it, and each line's lots appear in a detail grid when its row is expanded. liste is the state
 * every handler shares: the detail grid's YÜKLENDİ checkbox edits the clsLot objects it holds, the
 * product swap replaces or removes its entries, and KAYDET reads the ticked lots from it. Saving
 * goes in a fixed order: confirmation, at least one ticked lot, a warning for lots reserved
 * elsewhere, the note with its lines, the reservation rebuild, then an offer of leftover lots
 * before the form closes.
 */
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using MyLibrary;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using VALSAVIO.Genel;

namespace VALSAVIO.MalSevkiyatYonetimi
{
    /// <summary>
    /// Sevkiyat ekranı: siparişin sevk edilecek miktarı kalan satırları, altlarında satıra rezerve
    /// lotlar (LOT_REFERANSLARI). Yüklenen lotlar işaretlenir; KAYDET STI (TUR 7) irsaliyesini yazar,
    /// siparişin kalanını yeniden rezerve eder ve stokta kalan lotları rafa aktarmaya sunar.
    /// </summary>
    public partial class frmMalSevkiyatBasla : XtraForm
    {
        /// <summary>
        /// The order header (SIPARIS_B) ID. It keys every query on this form and is passed to the
        /// reservation and warehouse-keeper calls.
        /// </summary>
        private readonly int _ID;
        /// <summary>
        /// Only passed on to frmDepocuSecimi. The note's own warehouse is read from the order
        /// header in btnKaydet.
        /// </summary>
        private readonly int _AmbarID;
        /// <summary>
        /// The grid's data source. Grid row handles are used directly as indexes into it, and the
        /// save reads the Sec flags from its lots.
        /// </summary>
        private List<clsModel> liste = new List<clsModel>();

        /// <summary>
        /// The header values arrive as display text. They are only shown in the labels and never
        /// read back.
        /// </summary>
        public frmMalSevkiyatBasla(int siparisID, string tarih, string siparisNo, int ambarID, string musteri)
        {
            InitializeComponent();
            _ID = siparisID;
            _AmbarID = ambarID;
            lblSiparisNo.Text = siparisNo;
            lblTarih.Text = tarih;
            lblMusteri.Text = musteri;
        }

        private void frmMalSevkiyatBasla_Load(object sender, EventArgs e)
        {
            // Read by query rather than taken as a parameter, so the DEĞİŞTİR button can refresh
            // it the same way.
            lblDepocu.Text = DepocuGetir();
            // Passing 0 leaves out the SATIR_ID filter, so every open line of the order is read.
            liste = SatirlariGetir(0);
            gridControl1.DataSource = liste;
            // Column indexes follow clsModel's property order (DETAYLAR is the detail relation).
            gridView1.Columns[0].Visible = gridView1.Columns[10].Visible = gridView1.Columns[11].Visible = gridView1.Columns[14].Visible = gridView1.Columns[15].Visible = false;
            gridView1.Columns[1].Caption = "ÜRÜN KODU";
            gridView1.Columns[2].Caption = "TEDARİKÇİ";
            gridView1.Columns[3].Caption = "MENŞE";
            gridView1.Columns[4].Caption = "ŞEKİL";
            gridView1.Columns[5].Caption = "YÜZEY";
            gridView1.Columns[6].Caption = "KALİTE";
            gridView1.Columns[7].Caption = "EN / ET";
            gridView1.Columns[8].Caption = "ÇAP / KALINLIK";
            gridView1.Columns[9].Caption = "KALAN KG";
            // {0:N0} rounds to whole kilos with group separators, so 1234.6 shows as 1,235 in an
            // en-US culture.
            gridView1.Columns[9].DisplayFormat.FormatType = FormatType.Numeric;
            gridView1.Columns[9].DisplayFormat.FormatString = "{0:N0}";
            gridView1.Columns[12].Caption = "BOY ADEDİ";
            gridView1.Columns[13].Caption = "FATURA KODU";
            gridView1.Columns[16].Caption = "TAM BOY";

            // The glyph button gives the unbound column something to click. DisableTextEditor
            // stops typing in the cell, so a click only raises ButtonClick.
            RepositoryItemButtonEdit lotlarEdit = new RepositoryItemButtonEdit();
            lotlarEdit.ButtonClick += Lotlar_ButtonClick;
            lotlarEdit.Buttons[0].Kind = ButtonPredefines.Glyph;
            lotlarEdit.TextEditStyle = TextEditStyles.DisableTextEditor;
            lotlarEdit.Buttons[0].Image = Properties.Resources.icn24_detaylar;
            RepositoryItemButtonEdit urunEdit = new RepositoryItemButtonEdit();
            urunEdit.ButtonClick += UrunDegistir_ButtonClick;
            urunEdit.Buttons[0].Kind = ButtonPredefines.Glyph;
            urunEdit.TextEditStyle = TextEditStyles.DisableTextEditor;
            urunEdit.Buttons[0].Image = Properties.Resources.exchange;
            // These two columns are added after the bound ones, so they take the last two indexes.
            // The loop below relies on that to skip them.
            gridView1.Columns.Add(new GridColumn { Caption = "ÜRÜN DEĞİŞTİR", UnboundType = UnboundColumnType.Object, ColumnEdit = urunEdit, Visible = true });
            gridView1.Columns.Add(new GridColumn { Caption = "LOTLAR", UnboundType = UnboundColumnType.Object, ColumnEdit = lotlarEdit, Visible = true });
            // Only the two button columns stay clickable.
            for (int i = 0; i < gridView1.Columns.Count - 2; i++)
            {
                // Both flags are set so that the data columns can neither open an editor nor
                // change a value.
                gridView1.Columns[i].OptionsColumn.AllowEdit = false;
                gridView1.Columns[i].OptionsColumn.ReadOnly = true;
            }
            // Widths are fitted first. VisibleIndex 0 then moves LOTLAR, the last column added, to
            // the left edge, while ÜRÜN DEĞİŞTİR stays at the end.
            gridView1.BestFitColumns();
            gridView1.Columns[gridView1.Columns.Count - 1].VisibleIndex = 0;
        }

        /// <summary>
        /// The quantity shipped on the order line whose ID is the column satirID: the summed TURU 7 lines
        /// of notes neither deleted nor cancelled, as the shipment list counts it.
        /// </summary>
        private static string SevkEdilen(string fk, string satirID)
        {
            // satirID is spliced in as text rather than bound, so callers pass a column reference
            // such as FS.ID or SS.ID and the result becomes a correlated subquery. ISNULL makes a
            // line with nothing shipped count 0.
            return string.Format("ISNULL((SELECT SUM(FSS.MIKTAR) FROM LANRERO_{0}_FSATIR AS FSS INNER JOIN LANRERO_{0}_FBASLIK AS FBB ON FBB.ID = FSS.BASLIK_ID WHERE FSS.SIPARIS_SATIR_ID = {1} AND FSS.TURU = 7 AND FBB.SILEN_KULLANICI IS NULL AND FBB.IPTAL_EDEN IS NULL), 0)", fk, satirID);
        }

        /// <summary>
        /// Order lines with a quantity left to ship (MIKTAR above SevkEdilen), each with its reserved lots;
        /// satirID 0 reads every such line. A lot's CikilacakKilo is what is left of it after the lot rows
        /// already shipped on this line by notes neither deleted nor cancelled.
        /// </summary>
        private List<clsModel> SatirlariGetir(int satirID)
        {
            string fk = clsGenel.User.firmaBilgileri.FirmaKodu;
            string sevkEdilen = SevkEdilen(fk, "FS.ID");
            List<clsModel> satirlar = new List<clsModel>();
            // The shipped subquery serves twice: as the remaining column and as the filter. For
            // example, MIKTAR 1000 with 400 shipped gives 600 and the line is kept, while 1000
            // shipped drops it. @SATIR_ID is always sent but is only referenced when satirID > 0.
            foreach (DataRow row in MyConnect.Instance.ExecuteReader(clsGenel.MyConnect, string.Format("SELECT FS.ID, MZ.KODU, TDK.ACIKLAMA, MNS.ACIKLAMA, SKL.ACIKLAMA, MZ.YUZEY, MZ.KALITE, MZ.EN_ET, MZ.CAP_KALINLIK, FS.MIKTAR - {1}, FS.ITEM_ID, FS.CIKILACAK_BOY_ADEDI, MZ.LOGO_KODU, MZ.SERI_LOT, FS.TAM_BOY FROM LANRERO_{0}_SIPARIS_S AS FS LEFT OUTER JOIN LANRERO_{0}_MALZEME AS MZ ON FS.ITEM_ID = MZ.ID LEFT OUTER JOIN LANRERO_{0}_KATEGORI AS MNS ON MZ.MENSEI_ID = MNS.ID LEFT OUTER JOIN LANRERO_{0}_KATEGORI AS SKL ON MZ.SEKIL_ID = SKL.ID LEFT OUTER JOIN LANRERO_{0}_KATEGORI AS TDK ON MZ.TEDARIKCI_ID = TDK.ID WHERE FS.BASLIK_ID = @ID AND FS.MIKTAR > {1}{2} ORDER BY FS.SATIR_NO, FS.ID", fk, sevkEdilen, satirID > 0 ? " AND FS.ID = @SATIR_ID" : ""), CommandType.Text, 60, out MyConnect.Instance.exp,
                new MyConnect.KomutArgumanlari { Parametre = _ID, ParametreAdi = "@ID" }, new MyConnect.KomutArgumanlari { Parametre = satirID, ParametreAdi = "@SATIR_ID" }).Rows)
            {
                satirlar.Add(new clsModel
                {
                    ID = row[0]._ToIntegerR(),
                    UrunKodu = row[1]._ToString(),
                    Tedarikci = row[2]._ToString(),
                    Mensei = row[3]._ToString(),
                    Sekil = row[4]._ToString(),
                    Yuzey = row[5]._ToString(),
                    Kalite = row[6]._ToString(),
                    EnEt = row[7]._ToDoubleR(),
                    CapKalinlik = row[8]._ToDoubleR(),
                    ToplamAgirlik = row[9]._ToDoubleR(),
                    UrunID = row[10]._ToIntegerR(),
                    CikilacakBoyAdedi = row[11]._ToIntegerR(),
                    FaturaKodu = row[12]._ToString(),
                    Lot = row[13]._ToBooleanR(),
                    TAMBOY = row[14]._ToBooleanR(),
                    DETAYLAR = new List<clsLot>()
                });
            }
            // Returning here avoids building an IN () list with no IDs, which SQL Server rejects.
            if (satirlar.Count == 0)
                return satirlar;
            // The line IDs are integers from the query above, so they are joined into the IN list
            // as text. The subquery sums the SERILOT quantities of this lot number on this line's
            // live notes; for example, 500 reserved with 200 shipped leaves 300.
            foreach (DataRow row in MyConnect.Instance.ExecuteReader(clsGenel.MyConnect, string.Format("SELECT LR.SATIR_ID, LR.LOT_ID, LR.LOT_NO, LR.LOT_BOY, LR.LOT_KILO, LR.CIKILACAK_BOY, LR.CIKILACAK_KILO - ISNULL((SELECT SUM(ST.MIKTAR) FROM LANRERO_{0}_FSATIR AS FSS INNER JOIN LANRERO_{0}_FBASLIK AS FBB ON FBB.ID = FSS.BASLIK_ID INNER JOIN LANRERO_{0}_SERILOT AS ST ON ST.SATIR_ID = FSS.ID WHERE FSS.SIPARIS_SATIR_ID = LR.SATIR_ID AND FSS.TURU = 7 AND FBB.SILEN_KULLANICI IS NULL AND FBB.IPTAL_EDEN IS NULL AND ST.LOT_NO = LR.LOT_NO), 0), LR.GUI, LR.ADET FROM LANRERO_{0}_LOT_REFERANSLARI AS LR WHERE LR.SATIR_ID IN ({1})", fk, string.Join(",", satirlar.Select(x => x.ID))), CommandType.Text, 60, out MyConnect.Instance.exp).Rows)
            {
                // A lot with nothing left, such as 500 reserved and 500 shipped, is skipped so it
                // cannot be ticked and shipped again.
                if (row[6]._ToDoubleR() <= 0)
                    continue;
                // Every SATIR_ID returned comes from the IN list, so First always finds the line
                // the lot belongs to.
                satirlar.First(x => x.ID == row[0]._ToIntegerR()).DETAYLAR.Add(new clsLot
                {
                    ID = row[1]._ToIntegerR(),
                    LotNo = row[2]._ToString(),
                    LotBoy = row[3]._ToDoubleR(),
                    LotKilo = row[4]._ToDoubleR(),
                    CikilacakBoy = row[5]._ToDoubleR(),
                    CikilacakKilo = row[6]._ToDoubleR(),
                    Gui = row[7]._ToString(),
                    Adet = row[8]._ToIntegerR()
                });
            }
            return satirlar;
        }

        private string DepocuGetir()
        {
            // The LEFT join still returns the order row when DEPOCU_ID matches no user, with UNVAN
            // null.
            return MyConnect.Instance.ExecuteScalar(clsGenel.MyConnect, string.Format("SELECT UNVAN FROM LANRERO_{0}_SIPARIS_B AS FB LEFT OUTER JOIN LANRERO_KULLANICILAR AS KL ON FB.DEPOCU_ID = KL.ID WHERE FB.ID = @ID", clsGenel.User.firmaBilgileri.FirmaKodu), CommandType.Text, 60, out MyConnect.Instance.exp, new MyConnect.KomutArgumanlari { Parametre = _ID, ParametreAdi = "@ID" })._ToString();
        }

        private void Lotlar_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            // Expanding shows the line's DETAYLAR list. gridView1_MasterRowExpanded then sets up
            // that detail view's columns.
            gridView1.ExpandMasterRow(gridView1.FocusedRowHandle);
        }

        /// <summary>
        /// frmUrunSecimi swaps the product of the focused order line (it writes SIPARIS_S and the
        /// line's reservation lines itself); when it did, the line is read again with its lots.
        /// </summary>
        private void UrunDegistir_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            // The row handle is used as the index into liste. The old product ID is kept so a swap
            // can be detected after the dialog closes.
            int satir = gridView1.FocusedRowHandle;
            int urunID = liste[satir].UrunID;
            // Collapsed first, so no detail grid stays open on a lot list that may be replaced
            // below.
            gridView1.CollapseMasterRow(satir);
            frmUrunSecimi frm = new frmUrunSecimi();
            // The dialog gets this very entry, and the check below reads UrunID back from the same
            // object.
            frm._satir = liste[satir];
            frm.ShowDialog();
            if (liste[satir].UrunID != urunID)
            {
                // Reading the line again brings its new product and its lots. An empty result
                // means the line no longer has anything to ship, so it is removed.
                List<clsModel> yeni = SatirlariGetir(liste[satir].ID);
                if (yeni.Count > 0)
                    liste[satir] = yeni[0];
                else
                    liste.RemoveAt(satir);
                // A List<T> raises no change notifications, so the grid must be told to reread it.
                gridControl1.RefreshDataSource();
                gridView1.BestFitColumns();
            }
        }

        private void gridView1_MasterRowExpanded(object sender, CustomMasterRowEventArgs e)
        {
            // A detail view is created for the expanded row, so its columns are set up again on
            // every expand.
            GridView gridView = gridView1.GetDetailView(e.RowHandle, e.RelationIndex) as GridView;
            // Column indexes follow clsLot's property order; only Sec (6) is editable.
            gridView.Columns[0].Visible = gridView.Columns[7].Visible = gridView.Columns[9].Visible = false;
            gridView.Columns[1].Caption = "LOT NO";
            gridView.Columns[2].Caption = "LOT BOY";
            gridView.Columns[3].Caption = "LOT KG";
            gridView.Columns[4].Caption = "ÇIKILACAK BOY";
            gridView.Columns[5].Caption = "ÇIKILACAK KG";
            gridView.Columns[6].Caption = "YÜKLENDİ";
            gridView.Columns[8].Caption = "ADET";
            // Columns 2 to 5 hold lengths and kilos and are shown as whole numbers.
            for (int i = 2; i < 6; i++)
            {
                gridView.Columns[i].DisplayFormat.FormatType = FormatType.Numeric;
                gridView.Columns[i].DisplayFormat.FormatString = "{0:N0}";
            }
            for (int i = 0; i < gridView.Columns.Count; i++)
            {
                gridView.Columns[i].OptionsColumn.AllowEdit = i == 6;
                gridView.Columns[i].OptionsColumn.ReadOnly = i != 6;
            }
            gridView.BestFitColumns();
        }

        /// <summary>
        /// The ticked lots that LOT_REFERANSLARI shows reserved on an open line of another order for
        /// the same product. LOT_ID is not used: the reservation screens write it as 0.
        /// </summary>
        private List<string> BaskaSipariseRezerveLotlar()
        {
            string fk = clsGenel.User.firmaBilgileri.FirmaKodu;
            List<string> donecek = new List<string>();
            foreach (clsModel item in liste)
            {
                foreach (clsLot lot in item.DETAYLAR.Where(x => x.Sec))
                {
                    // Runs one query per ticked lot. It returns other open, non-cancelled,
                    // non-deleted orders whose line for the same product reserves this lot number
                    // and still has quantity to ship. DISTINCT lists an order once even if several
                    // of its lines hold the lot.
                    foreach (DataRow row in MyConnect.Instance.ExecuteReader(clsGenel.MyConnect, string.Format("SELECT DISTINCT SB.FIS_NO, CR.ACIKLAMASI FROM LANRERO_{0}_LOT_REFERANSLARI AS LR INNER JOIN LANRERO_{0}_SIPARIS_S AS SS ON LR.SATIR_ID = SS.ID INNER JOIN LANRERO_{0}_SIPARIS_B AS SB ON SS.BASLIK_ID = SB.ID LEFT OUTER JOIN LANRERO_{0}_CARILER AS CR ON SB.CARI_ID = CR.ID WHERE LR.LOT_NO = @LOT_NO AND SS.ITEM_ID = @ITEM_ID AND SB.ID <> @ID AND SB.IPTAL_EDEN IS NULL AND SB.SILEN_KULLANICI IS NULL AND SS.MIKTAR > {1}", fk, SevkEdilen(fk, "SS.ID")), CommandType.Text, 60, out MyConnect.Instance.exp,
                        new MyConnect.KomutArgumanlari { Parametre = item.UrunID, ParametreAdi = "@ITEM_ID" }, new MyConnect.KomutArgumanlari { Parametre = _ID, ParametreAdi = "@ID" },
                        new MyConnect.KomutArgumanlari { Parametre = lot.LotNo, ParametreAdi = "@LOT_NO" }).Rows)
                    {
                        // Each match becomes one line of the warning that frmUyari shows.
                        donecek.Add(string.Format("LOT NO: {0} - SİPARİŞ NO: {1} - MÜŞTERİ: {2}", lot.LotNo, row[0]._ToString(), row[1]._ToString()));
                    }
                }
            }
            return donecek;
        }

        private void btnKaydet_Click(object sender, EventArgs e)
        {
            // Asked before any check, so answering No leaves every tick in place.
            if (MessageBox.Show("İŞLEMLERİNİZ KAYDEDİLECEKTİR.\nONAYLIYOR MUSUNUZ?", "KULLANICI BİLGİSİ", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                return;
            // Nothing is saved unless at least one lot on some line is ticked.
            if (!liste.Any(x => x.DETAYLAR.Any(y => y.Sec)))
            {
                MessageBox.Show("YÜKLENEN LOTLARI İŞARETLEYİNİZ.", "KULLANICI BİLGİSİ", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            // DURDUR (or closing the warning) stops the save; only DEVAM ET goes on.
            List<string> rezerveler = BaskaSipariseRezerveLotlar();
            if (rezerveler.Count > 0 && new frmUyari(rezerveler).ShowDialog() != DialogResult.Yes)
                return;

            string fk = clsGenel.User.firmaBilgileri.FirmaKodu;
            string belgeNo = "", musteriSiparisNo = "", aciklamasi = "";
            int cariID = 0, ambarID = 0;
            // If no header row comes back, cariID and ambarID stay 0 and the texts stay empty.
            foreach (DataRow row in MyConnect.Instance.ExecuteReader(clsGenel.MyConnect, string.Format("SELECT CARI_ID, BELGE_NO, MUSTERI_SIPARIS_NO, ACIKLAMASI, AMBAR_ID FROM LANRERO_{0}_SIPARIS_B WHERE ID = @ID", fk), CommandType.Text, 60, out MyConnect.Instance.exp, new MyConnect.KomutArgumanlari { Parametre = _ID, ParametreAdi = "@ID" }).Rows)
            {
                cariID = row[0]._ToIntegerR();
                belgeNo = row[1]._ToString();
                musteriSiparisNo = row[2]._ToString();
                aciklamasi = row[3]._ToString();
                ambarID = row[4]._ToIntegerR();
            }

            // One slip line per order line with ticked lots: the quantity is the ticked lots' kilos,
            // and the line carries the order line and header so the lists count it as shipped.
            List<clsSiparisSatir> satirlar = new List<clsSiparisSatir>();
            // Counts only the lines written, so slip line numbers run 1, 2, 3 even when unticked
            // order lines fall between them.
            int satirNo = 1;
            foreach (clsModel item in liste.Where(x => x.DETAYLAR.Any(y => y.Sec)))
            {
                List<clsLot> secilenler = item.DETAYLAR.Where(x => x.Sec).ToList();
                // Each ticked lot becomes a serial-lot entry whose real and estimated length and
                // kilos all take the lot's remaining figures.
                List<clsSeriLot> seriLotlar = secilenler.Select(x => new clsSeriLot
                {
                    LotNo = x.LotNo,
                    Miktar = x.CikilacakKilo,
                    Aciklama = "",
                    ReelBoy = x.CikilacakBoy,
                    TahBoy = x.CikilacakBoy,
                    TahMiktar = x.CikilacakKilo,
                    ReelMiktar = x.CikilacakKilo,
                    Adet = x.Adet
                }).ToList();
                // Unit, price, multipliers, discount and VAT are read fresh from the order line,
                // so the note carries the order's terms.
                foreach (DataRow row in MyConnect.Instance.ExecuteReader(clsGenel.MyConnect, string.Format("SELECT FS.ID, FS.BASLIK_ID, FS.ITEM_ID, FS.BIRIM_ID, FS.BIRIM_FIYAT, FS.CARPAN1, FS.CARPAN2, FS.INDIRIM_TURU, FS.INDIRIM, FS.KDV_ORAN, MZ.SERI_LOT, FS.MUSTERI_STOK_KODU FROM LANRERO_{0}_SIPARIS_S AS FS LEFT OUTER JOIN LANRERO_{0}_MALZEME AS MZ ON FS.ITEM_ID = MZ.ID WHERE FS.ID = @ID", fk), CommandType.Text, 60, out MyConnect.Instance.exp, new MyConnect.KomutArgumanlari { Parametre = item.ID, ParametreAdi = "@ID" }).Rows)
                {
                    // For example, ticked lots with 300 and 250 kg left give a Miktar of 550,
                    // whatever the line's remaining quantity.
                    satirlar.Add(new clsSiparisSatir
                    {
                        SIPARIS_SATIR_ID = row[0]._ToIntegerR(),
                        SIPARIS_BASLIK_ID = row[1]._ToIntegerR(),
                        ItemID = row[2]._ToIntegerR(),
                        BirimID = row[3]._ToIntegerR(),
                        Miktar = secilenler.Sum(x => x.CikilacakKilo),
                        Fiyat = row[4]._ToDoubleR(),
                        Carpan1 = row[5]._ToDoubleR(),
                        Carpan2 = row[6]._ToDoubleR(),
                        IndirimCesidi = row[7]._ToBooleanR(),
                        Indirim = row[8]._ToDoubleR(),
                        KdvOran = row[9]._ToDoubleR(),
                        SeriLot = row[10]._ToBooleanR(),
                        MusteriStokKodu = row[11]._ToString(),
                        SeriLotlar = seriLotlar,
                        SATIR_NO = satirNo++,
                        TeslimTarihi = DateTime.Now,
                        Turu = 7,
                        visi = true
                    });
                }
            }

            // The header and all slip lines go in one call. The return value is the new note's ID,
            // and 0 is treated as failure.
            int irsaliyeID = clsStokFisiIslemleri.Instance.FisEkle(new clsFisB
            {
                AMBAR_ID1 = ambarID,
                ACIKLAMASI = aciklamasi,
                BELGE_NO = belgeNo,
                CARI_ID = cariID,
                EKLEYEN_ID = clsGenel.User.ID,
                EKLEYEN_SAATI = MyTools.Instance.SaatiSayiya(DateTime.Now.Hour, DateTime.Now.Minute, DateTime.Now.Second),
                EKLEYEN_TARIHI = DateTime.Now,
                FIS_NO = clsStokFisiIslemleri.Instance.YeniFisNo(),
                KurDegeri = 1,
                RezervTarihi = DateTime.Now,
                SAAT = MyTools.Instance.SaatiSayiya(DateTime.Now.Hour, DateTime.Now.Minute, DateTime.Now.Second),
                MUSTERI_SIPARIS_NO = musteriSiparisNo,
                TUR = 7,
                TESLIM_TARIHI = DateTime.Now,
                TARIH = DateTime.Now,
                Satirlar = satirlar
            });
            if (irsaliyeID == 0)
            {
                // The ?. yields null when no exception was recorded, and concatenation turns that
                // into an empty message.
                MessageBox.Show("FİŞ EKLEME HATASI: " + MyConnect.Instance.exp?.Message, "KULLANICI BİLGİSİ", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                // Returning here skips the reservation steps and keeps the form open with its
                // ticks, so the user can try again.
                return;
            }

            // "İrsaliye Sonrası Rezerv Fişi Tablet Tarafı": the order's reservation slips are
            // replaced by one covering what is left after this note (none when nothing is left).
            Rezerv.clsRezervIslemleri.Instance.IrsaliyeSonrasiRezervFisleriSilindi(_ID, irsaliyeID);
            // Runs only after the note exists, since it needs the new note's ID.
            var rezervFisi = Rezerv.clsRezervIslemleri.Instance.RezerveFisiniHazirla(_ID, irsaliyeID);
            if (rezervFisi != null)
                Rezerv.clsRezervIslemleri.Instance.FisEkle(rezervFisi, true);

            // Shown before the leftover step, so the note is already saved even if the next dialog
            // is dismissed.
            MessageBox.Show("FİŞİNİZ SİSTEME İŞLENMİŞTİR.", "KULLANICI BİLGİSİ", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

            // Dispatched lots that still have stock are offered to go back to the shelf.
            List<clsArtikLotModal> kalanlar = clsArtikLotModal.IrsaliyeninKalanLotlari(irsaliyeID);
            if (kalanlar.Count > 0)
            {
                // Shown modally, so the form closes only after the leftover lots have been
                // handled.
                ArtikLotPaketleri.frmArtikLotPaketleri frm = new ArtikLotPaketleri.frmArtikLotPaketleri();
                frm.ArtikLotlar = kalanlar;
                frm.ShowDialog();
            }
            Close();
        }

        private void btnKapat_Click(object sender, EventArgs e)
        {
            // Nothing is written before KAYDET, so closing here only drops the ticks held in
            // liste.
            if (MessageBox.Show("İŞLEMLERİNİZ KAYDEDİLMEYECEKTİR.\nONAYLIYOR MUSUNUZ?", "KULLANICI BİLGİSİ", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
                Close();
        }

        private void btnDepocuDegistir_Click(object sender, EventArgs e)
        {
            // The current keeper is read fresh and given to the selection dialog.
            int depocuID = MyConnect.Instance.ExecuteScalar_Int(clsGenel.MyConnect, string.Format("SELECT DEPOCU_ID FROM LANRERO_{0}_SIPARIS_B WHERE ID = @ID", clsGenel.User.firmaBilgileri.FirmaKodu), CommandType.Text, 60, out MyConnect.Instance.exp, new MyConnect.KomutArgumanlari { Parametre = _ID, ParametreAdi = "@ID" });
            new frmDepocuSecimi(_ID, _AmbarID, depocuID, true).ShowDialog();
            // The label is reread whatever the dialog did, so it always shows the stored keeper.
            lblDepocu.Text = DepocuGetir();
        }
    }
}
