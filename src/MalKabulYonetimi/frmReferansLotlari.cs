/*
 * Shows the stock lots of one product so the user can choose lots to issue from and how much, and
 * hands the choices back through the public liste property. Load builds liste from the database,
 * with one calculation path for the GARMEREN firm and another for all other firms. It drops lots
 * recorded as closed for sale and lots without stock, then binds liste to the grid. While the user
 * edits, CellValueChanging keeps requested length, kilos and piece count in step through
 * clsFormulHesaplama. KAYDET checks the selected rows and trims liste to them, while KAPAT or
 * closing the window without a successful save leaves liste empty.
 */
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using MyLibrary;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using VALSAVIO.Genel;

namespace VALSAVIO.MalKabulYonetimi
{
    public partial class frmReferansLotlari : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Rows already recorded for this request. Load sums their requested length, kilos and
        /// count per lot into the matching grid row.
        /// </summary>
        List<clsAnaLot_> _kayittakiler;
        /// <summary>
        /// Product whose lots are listed. It is passed to every lot, closed-lot and PAKET query.
        /// </summary>
        int _urunID;
        string _sekil;
        string _yuzey;
        double _cap_kalinlik;
        double _en_et;
        double _boy;
        int _ambarID;
        int _birimID;
        /// <summary>
        /// Set to true only by a save that passes every check. FormClosed reads it to decide
        /// whether liste is cleared.
        /// </summary>
        bool secimYapildi;
        /// <summary>
        /// Earlier issues per lot. Only the GARMEREN branch of Load reads them, subtracting them
        /// from the lot's available kilos and length.
        /// </summary>
        List<clsAnaLot_> _cikanlar;
        /// <summary>
        /// Read from the product's PAKET column at the end of Load. It switches CellValueChanging
        /// to the branch that copies or converts length and kilos without changing the count.
        /// </summary>
        bool _telMi;
        /// <summary>
        /// Used in both directions. In the GARMEREN branch a list set by the caller before Load is
        /// kept and appended to. After the form closes, it holds only the selected lots, or
        /// nothing.
        /// </summary>
        public List<clsAnaLot_> liste { get; set; }
        List<Tuple<string, double>> lst = new List<Tuple<string, double>>();

        /// <summary>
        /// Only stores the arguments; all database work is deferred to Load, so the fields must be
        /// set before the form is shown.
        /// </summary>
        public frmReferansLotlari(int urunID, string sekil, string yuzey, double cap_kalinlik, double en_et, double boyOnerisi, string cikilacakKilo, List<clsAnaLot_> kayittakiler, int AMBAR_ID, int birimID, List<clsAnaLot_> cikanlar)
        {
            InitializeComponent();
            _kayittakiler = kayittakiler;
            _cikanlar = cikanlar;
            _sekil = sekil;
            _yuzey = yuzey;
            _cap_kalinlik = cap_kalinlik;
            _en_et = en_et;
            _boy = boyOnerisi;
            _urunID = urunID;
            _ambarID = AMBAR_ID;
            _birimID = birimID;
        }

        private void frmReferansLotlari_Load(object sender, EventArgs e)
        {
            if (clsGenel.SecilenFirma == clsGenel.FirmaSecimi.GARMEREN)
            {
                // Unit conversion factor CARPAN2/CARPAN1 for _birimID. Summed lot quantities are
                // multiplied by it, for example 2.5 × (1000/1) = 2500.
                double carpan = MyExtension._ToDoubleR(MyConnect.Instance.ExecuteScalar(clsGenel.MyConnect, "SELECT CARPAN2/CARPAN1 FROM LANRERO_" + clsGenel.User.firmaBilgileri.FirmaKodu + "_MALZEME_BIRIMI WHERE ID = " + _birimID));
                if (liste == null) { liste = new List<clsAnaLot_>(); }

                foreach (var item in _kayittakiler)
                {
                    // One tuple per recorded row, holding that row's total length, Adet ×
                    // CikilacakBoy.
                    lst.Add(new Tuple<string, double>(item.LotNo, item.Adet * item.CikilacakBoy));
                }

                // Sums quantity and length per lot number for this product and warehouse. HAVING
                // drops lots whose total is zero or below. NEWID() gives each lot a fresh
                // identifier, which is stored in Gui.
                string lotSQLi = string.Format("SELECT LOT_NO, SUM([ANA MİKTAR]), SUM(BOY), NEWID() FROM DBO.LotListesi{0} WHERE ITEM_ID = {1} AND AMBAR_ID = {2} GROUP BY LOT_NO HAVING SUM([ANA MİKTAR]) > 0", clsGenel.User.firmaBilgileri.FirmaKodu, _urunID, _ambarID);
                foreach (DataRow item in MyConnect.Instance.ExecuteReader(clsGenel.MyConnect, lotSQLi).Rows)
                {
                    // Tolerance is taken from the lot's earliest SERILOT row by ID. It costs one
                    // query per lot.
                    string tol = MyExtension._ToString(MyConnect.Instance.ExecuteScalar(clsGenel.MyConnect, "SELECT TOP 1 TOLERANS FROM LANRERO_" + clsGenel.User.firmaBilgileri.FirmaKodu + "_SERILOT WHERE LOT_NO = @LOT_NO order by ID",
                        new MyConnect.KomutArgumanlari() { Parametre = MyExtension._ToString(item[0]), ParametreAdi = "@LOT_NO" }));
                    // Lots with at least one undeleted closed-for-sale record are skipped.
                    if (SatisDurumu(_urunID, MyExtension._ToString(item[0])).Rows.Count == 0)
                    {
                        // Available stock is the lot total minus earlier issues. For example, 2500
                        // kg − 300 kg issued gives LotKilo 2200, and 12000 length − 2 pieces ×
                        // 3000 gives LotBoy 6000. Adet is the summed recorded count, or 1 when
                        // nothing is recorded for the lot.
                        liste.Add(new clsAnaLot_()
                        {
                            ID = 0,
                            LotNo = MyExtension._ToString(item[0]),
                            LotKilo = (MyExtension._ToDoubleR(item[1]) * carpan) - _cikanlar.Where(x => x.LotNo == MyExtension._ToString(item[0])).Sum(x => x.CikilacakKilo),
                            LotBoy = (MyExtension._ToDoubleR(item[2]) - _cikanlar.Where(x => x.LotNo == MyExtension._ToString(item[0])).Sum(x => x.CikilacakBoy * x.Adet)),
                            Gui = MyExtension._ToString(item[3]),
                            CikilacakBoy = _kayittakiler.Where(x => x.LotNo == MyExtension._ToString(item[0])).Sum(x => x.CikilacakBoy),
                            CikilacakKilo = _kayittakiler.Where(x => x.LotNo == MyExtension._ToString(item[0])).Sum(x => x.CikilacakKilo),
                            Adet = _kayittakiler.Where(x => x.LotNo == MyExtension._ToString(item[0])).Count() > 0 ? _kayittakiler.Where(x => x.LotNo == MyExtension._ToString( item[0])).Sum(x => x.Adet) : 1,
                            Tolerans = tol
                        });
                    }
                }
            }
            else
            {
                // This branch does not filter by warehouse, and rows of the same lot are merged by
                // number below. ORDER BY 7, 11 sorts by LOT_NO, then TUR.
                string lotSQLi = string.Format("SELECT SEKIL.ACIKLAMA, MZ.KALITE, MZ.CAP_KALINLIK, MZ.EN_ET, MENSEI.ACIKLAMA, MZ.YUZEY, LOT_NO, [ANA MİKTAR], [ANA BİRİM], BOY_PELDANEX, ST.TUR FROM DBO.LotListesi{0} AS ST LEFT OUTER JOIN LANRERO_{0}_MALZEME AS MZ ON ST.ITEM_ID = MZ.ID  LEFT OUTER JOIN LANRERO_{0}_KATEGORI AS MENSEI ON MZ.MENSEI_ID = MENSEI.ID LEFT OUTER JOIN LANRERO_{0}_KATEGORI AS SEKIL ON MZ.SEKIL_ID = SEKIL.ID WHERE ITEM_ID = {1} ORDER BY 7, 11", clsGenel.User.firmaBilgileri.FirmaKodu, _urunID);

                // This branch starts from a new list, unlike the GARMEREN branch.
                liste = new List<clsAnaLot_>();

                foreach (DataRow item in MyConnect.Instance.ExecuteReader(clsGenel.MyConnect, lotSQLi).Rows)
                {
                    // The closed-for-sale check runs for every row, including repeated rows of a
                    // lot already added.
                    if (SatisDurumu(_urunID, MyExtension._ToString(item[6])).Rows.Count == 0)
                    {
                        if (liste.Select(x => x.LotNo).ToList().Contains(MyExtension._ToString(item[6])))
                        {
                            // Quantities are truncated to integers through _ToIntegerR when rows
                            // are summed, unlike the double-based GARMEREN branch.
                            liste.First(x => x.LotNo == MyExtension._ToString(item[6])).LotKilo += MyExtension._ToIntegerR(item[7]);
                        }
                        else
                        {
                            // Tolerance is looked up only for the first row of each lot.
                            string tol = MyExtension._ToString(MyConnect.Instance.ExecuteScalar(clsGenel.MyConnect, "SELECT TOP 1 TOLERANS FROM LANRERO_" + clsGenel.User.firmaBilgileri.FirmaKodu + "_SERILOT WHERE LOT_NO = @LOT_NO order by ID",
                                new MyConnect.KomutArgumanlari() { Parametre = MyExtension._ToString(item[6]), ParametreAdi = "@LOT_NO" }));
                            // Only the first row of a lot supplies LotBoy. Later rows of the same
                            // lot only add their kilos.
                            liste.Add(new clsAnaLot_()
                            {
                                LotNo = MyExtension._ToString(item[6]),
                                LotKilo = MyExtension._ToIntegerR(item[7]),
                                LotBoy = MyExtension._ToIntegerR(item[9]),
                                Tolerans = tol,
                                Gui = Guid.NewGuid().ToString()
                            });
                        }

                    }
                }

                // Zero or negative lots are removed before the formula is called, so the division
                // below never uses a lot with no stock.
                liste = liste.Where(x => x.LotKilo > 0).ToList();

                // Fills in count and requested amounts once all rows are merged, so the totals of
                // each lot are complete.
                foreach (var item in liste)
                {
                    var lotunCikanlari = _kayittakiler.Where(x => x.LotNo == item.LotNo).ToList();
                    double birimBoy = clsFormulHesaplama.Instance.formulGetir(_sekil, _yuzey, _cap_kalinlik, _en_et, item.LotBoy, item.LotKilo);
                    // The count is lot kilos divided by the formula result for the lot's length
                    // and kilos, converted to an integer. For example, 500 / 125 = 4.
                    item.Adet = MyExtension._ToIntegerR(item.LotKilo / birimBoy);
                    item.CikilacakBoy = lotunCikanlari.Sum(x => x.CikilacakBoy);
                    item.CikilacakKilo = lotunCikanlari.Sum(x => x.CikilacakKilo);
                }
            }

            // Filters both branches again, because GARMEREN lot kilos are reduced by earlier
            // issues.
            liste = liste.Where(x => x.LotKilo > 0).ToList();

            // The grid's columns are generated from clsAnaLot_ and addressed by position from here
            // on. Every index in this file must match that generated layout.
            gridControl1.DataSource = liste;
            // Column 7 (captioned "#") is moved to the front. The edit handlers treat it as the
            // selection checkbox, and clicking it toggles its value.
            gridView1.Columns[0].Visible = gridView1.Columns[8].Visible = false;
            gridView1.Columns[7].VisibleIndex = 0;
            gridView1.Columns[1].Caption = "LOT NO";
            gridView1.Columns[2].Caption = "LOT BOY";
            gridView1.Columns[3].Caption = "LOT KG";
            gridView1.Columns[4].Caption = "ÇIKILACAK BOY";
            gridView1.Columns[5].Caption = "ÇIKILACAK KG";
            gridView1.Columns[6].Caption = "ADET";
            gridView1.Columns[10].Caption = "TOLERANS";

            // N0 shows the lot and requested lengths and kilos as whole numbers with group
            // separators. Only the display is rounded, not the values in liste.
            gridView1.Columns[2].DisplayFormat.FormatType = gridView1.Columns[3].DisplayFormat.FormatType = gridView1.Columns[4].DisplayFormat.FormatType = gridView1.Columns[5].DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            gridView1.Columns[2].DisplayFormat.FormatString = gridView1.Columns[3].DisplayFormat.FormatString = gridView1.Columns[4].DisplayFormat.FormatString = gridView1.Columns[5].DisplayFormat.FormatString = "{0:N0}";

            // Lot number, lot length and lot kilos (columns 1 to 3) are locked. The requested
            // length, kilos and count columns stay editable.
            for (int i = 1; i < 4; i++)
            {
                gridView1.Columns[i].OptionsColumn.AllowEdit = false;
                gridView1.Columns[i].OptionsColumn.ReadOnly = true;
            }

            gridView1.Columns[7].Caption = "#";
            gridView1.BestFitColumns();

            lblCapKalinlik.Text = MyExtension._ToString(_cap_kalinlik);
            lblEnEt.Text = MyExtension._ToString(_en_et);
            lblYuzey.Text = _yuzey;
            lblSekil.Text = _sekil;
            // Fetched after the grid is bound. It must still be set before CellValueChanging reads
            // it.
            _telMi = MyExtension._ToBooleanR(MyConnect.Instance.ExecuteScalar(clsGenel.MyConnect, string.Format("SELECT PAKET FROM LANRERO_{0}_MALZEME WHERE ID = {1}", clsGenel.User.firmaBilgileri.FirmaKodu, _urunID)));
        }

        /// <summary>
        /// Returns the undeleted closed-for-sale records for the item and lot. The lot number goes
        /// in as a parameter, while the item ID is formatted into the SQL text. Callers treat an
        /// empty table as "may be sold".
        /// </summary>
        private DataTable SatisDurumu(int itemID, string lotNo)
        {
            string kapaliLotSqli = string.Format("SELECT ID, ACIKLAMA FROM LANRERO_{0}_SATISA_KAPALI_LOTLAR WHERE ITEM_ID = {1} AND LOT_NO = @LOT_NO AND SILINDI = 0", clsGenel.User.firmaBilgileri.FirmaKodu, itemID);
            return MyConnect.Instance.ExecuteReader(clsGenel.MyConnect, kapaliLotSqli,
                    new MyConnect.KomutArgumanlari() { Parametre = lotNo, ParametreAdi = "@LOT_NO" });
        }

        private void gridView1_RowCellStyle(object sender, RowCellStyleEventArgs e)
        {
            // Negative handles are not data rows, so they are not coloured.
            if (e.RowHandle < 0)
                return;
            // Values are read by column position: lot length, lot kilos, requested length,
            // requested kilos and count.
            double lotBoy = MyExtension._ToDoubleR(gridView1.GetRowCellValue(e.RowHandle, gridView1.Columns[2])),
            kilo = MyExtension._ToDoubleR(gridView1.GetRowCellValue(e.RowHandle, gridView1.Columns[3])),
            cboy = MyExtension._ToDoubleR(gridView1.GetRowCellValue(e.RowHandle, gridView1.Columns[4])),
            ckilo = MyExtension._ToDoubleR(gridView1.GetRowCellValue(e.RowHandle, gridView1.Columns[5])),
            adet = MyExtension._ToDoubleR(gridView1.GetRowCellValue(e.RowHandle, gridView1.Columns[6]));

            if (MyExtension._ToDoubleR(gridView1.GetRowCellValue(e.RowHandle, gridView1.Columns[4])) > MyExtension._ToDoubleR(gridView1.GetRowCellValue(e.RowHandle, gridView1.Columns[2])))
            {
                e.Appearance.BackColor = e.Appearance.BackColor2 = System.Drawing.Color.Gray;
            }

            // GARMEREN checks total length (piece length times count) against lot length; other
            // firms check requested kilos against lot kilos. The grey row marks a pick that
            // exceeds stock.
            if ((clsGenel.SecilenFirma == clsGenel.FirmaSecimi.GARMEREN ? (cboy * adet) > lotBoy : ckilo > kilo))
            {
                e.Appearance.BackColor = e.Appearance.BackColor2 = System.Drawing.Color.Gray;
                return;
            }
            // Rows that pass the check are reset to transparent. Without this reset, a grey row
            // reused during redraw would keep its colour.
            e.Appearance.BackColor = e.Appearance.BackColor2 = System.Drawing.Color.Transparent;
        }

        private void btnKaydet_Click(object sender, EventArgs e)
        {
            // Rejects the save when more than 13 rows are selected. Nothing is closed or trimmed,
            // so the user can correct the selection.
            if (liste.Where(x => x.Sec == true).ToList().Count > 13)
            {
                MessageBox.Show("13 SATIRDAN FAZLA EKLEME YAPILAMAZ.", "KULLANCI BİLGİSİ", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }


            if (clsGenel.SecilenFirma == clsGenel.FirmaSecimi.GARMEREN)
            {
                // Allows 1 kg of slack. With LotKilo 100, a request of 100.8 passes, but 101.5
                // fails because 100.5 > 100.
                if (liste.Where(x => x.Sec == true && x.CikilacakKilo - 1 > x.LotKilo).ToList().Count > 0)
                {
                    // Only the first lot that breaks the rule is reported.
                    var lotNo = liste.FirstOrDefault(x => x.Sec == true && x.CikilacakKilo - 1 > x.LotKilo).LotNo;
                    var istenen = MyExtension._ToDecimalR(liste.FirstOrDefault(x => x.Sec == true && x.CikilacakKilo - 1 > x.LotKilo).CikilacakKilo);
                    var mevcut = MyExtension._ToDecimalR(liste.FirstOrDefault(x => x.Sec == true && x.CikilacakKilo - 1 > x.LotKilo).LotKilo);
                    MessageBox.Show(string.Format("SİPARİŞ ÖLÇÜSÜNÜ KURTARMAYAN KİLO SEÇTİNİZ.Lot No=>{0} Mevcut Kilo={1} Cikilmak İstenen Kilo={2} ", lotNo, mevcut, istenen), "KULLANCI BİLGİSİ", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // Compares total length (count × piece length) with lot length, allowing 2 units
                // of slack. With LotBoy 6000, 3 pieces × 2001 = 6003 fails because 6003 > 6002.
                if (liste.Where(x => x.Sec == true && x.LotBoy + 2 < (x.Adet * x.CikilacakBoy)).ToList().Count > 0)
                {
                    var lotNo = liste.FirstOrDefault(x => x.Sec == true && x.LotBoy + 2 < (x.Adet * x.CikilacakBoy)).LotNo;
                    var istenen = MyExtension._ToDecimalR((liste.FirstOrDefault(x => x.Sec == true && x.LotBoy + 2 < (x.Adet * x.CikilacakBoy)).Adet * liste.FirstOrDefault(x => x.Sec == true && x.LotBoy + 2 < (x.Adet * x.CikilacakBoy)).CikilacakBoy));
                    var mevcut = MyExtension._ToDecimalR(liste.FirstOrDefault(x => x.Sec == true && x.LotBoy + 2 < (x.Adet * x.CikilacakBoy)).LotBoy);
                    MessageBox.Show(string.Format("SİPARİŞ TOPLAMI LOT BOYUNU GEÇEMEZ.Lot No=>{0} Sipariş Toplam Boy=>{1} mevcut boy=>{2}", lotNo, istenen, mevcut), "KULLANCI BİLGİSİ", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

            }
            else
            {
                // Same 1 kg slack as the GARMEREN check above.
                if (liste.Where(x => x.Sec == true && x.CikilacakKilo - 1 > x.LotKilo).ToList().Count > 0)
                {
                    var lotNo = liste.FirstOrDefault(x => x.Sec == true && x.CikilacakKilo - 1 > x.LotKilo).LotNo;
                    var istenen = MyExtension._ToDecimalR(liste.FirstOrDefault(x => x.Sec == true && x.CikilacakKilo - 1 > x.LotKilo).CikilacakKilo);
                    var mevcut = MyExtension._ToDecimalR(liste.FirstOrDefault(x => x.Sec == true && x.CikilacakKilo - 1 > x.LotKilo).LotKilo);
                    MessageBox.Show(string.Format("SİPARİŞ ÖLÇÜSÜNÜ KURTARMAYAN KİLO SEÇTİNİZ.Lot No=>{0} Mevcut Kilo={1} Cikilmak İstenen Kilo={2} ", lotNo, mevcut, istenen), "KULLANCI BİLGİSİ", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // For other firms the length check compares the requested length alone with the
                // lot length, plus 2 units of slack.
                if (liste.Where(x => x.Sec == true && x.LotBoy + 2 < (x.CikilacakBoy)).ToList().Count > 0)
                {
                    var lotNo = liste.FirstOrDefault(x => x.Sec == true && x.LotBoy + 2 < (x.CikilacakBoy)).LotNo;
                    var istenen = MyExtension._ToDecimalR((liste.FirstOrDefault(x => x.Sec == true && x.LotBoy + 2 < (x.CikilacakBoy)).Adet * liste.FirstOrDefault(x => x.Sec == true && x.LotBoy + 2 < (x.CikilacakBoy)).CikilacakBoy));
                    var mevcut = MyExtension._ToDecimalR(liste.FirstOrDefault(x => x.Sec == true && x.LotBoy + 2 < (x.CikilacakBoy)).LotBoy);
                    MessageBox.Show(string.Format("SİPARİŞ TOPLAMI LOT BOYUNU GEÇEMEZ.Lot No=>{0} Sipariş Toplam Boy=>{1} mevcut boy=>{2}", lotNo, istenen, mevcut), "KULLANCI BİLGİSİ", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

            }


            // Only after every check passes is liste trimmed to the selected rows. This trimmed
            // list is what the caller reads after the form closes.
            liste = liste.Where(x => x.Sec == true).ToList();
            secimYapildi = true;
            Close();
        }

        private void btnKapat_Click(object sender, EventArgs e)
        {
            // Clearing here and again in FormClosed means a cancelled dialog returns an empty
            // list.
            secimYapildi = false;
            liste.Clear();
            Close();
        }

        private void frmReferansLotlari_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Covers closing through the window frame, or after a failed save, where neither
            // button path cleared the list.
            if (secimYapildi == false)
            {
                liste.Clear();
            }
        }

        private void gridView1_CellValueChanging(object sender, CellValueChangedEventArgs e)
        {
            // Flips the "#" checkbox directly from its current value. Unselecting a row also
            // clears the column 9 (full lot) flag.
            if (e.Column == gridView1.Columns[7])
            {
                gridView1.SetFocusedRowCellValue(gridView1.Columns[7], !MyExtension._ToBooleanR(gridView1.GetFocusedRowCellValue(gridView1.Columns[7])));
                if (!MyExtension._ToBooleanR(gridView1.GetFocusedRowCellValue(gridView1.Columns[7])) && MyExtension._ToBooleanR(gridView1.GetFocusedRowCellValue(gridView1.Columns[9])))
                {
                    gridView1.SetFocusedRowCellValue(gridView1.Columns[9], false);
                }

                // Focus advances one row after each toggle, wrapping to the first row from the
                // last row.
                if (gridView1.RowCount == gridView1.FocusedRowHandle + 1)
                {
                    gridView1.MoveFirst();
                    return;
                }

                gridView1.MoveNext();
                return;
            }

            if (e.Column == gridView1.Columns[4])
            {
                if (clsGenel.SecilenFirma == clsGenel.FirmaSecimi.GARMEREN)
                {
                    // Requested kilos = weight from the formula for the new length × current
                    // count. For example, a weight of 2.5 for the length × 4 pieces = 10.
                    double adet = MyExtension._ToDoubleR(gridView1.GetFocusedRowCellValue(gridView1.Columns[6]));
                    double result = clsFormulHesaplama.Instance.formulGetir(_sekil, _yuzey, _cap_kalinlik, _en_et, MyExtension._ToDoubleR(e.Value), 0);
                    gridView1.SetFocusedRowCellValue(gridView1.Columns[5], result * adet); //CIKILACAK KG
                }
                else
                {
                    // Same calculation as the GARMEREN branch. It writes to the edited row by
                    // handle instead of the focused row.
                    double adet = MyExtension._ToDoubleR(gridView1.GetFocusedRowCellValue(gridView1.Columns[6]));
                    double result = clsFormulHesaplama.Instance.formulGetir(_sekil, _yuzey, _cap_kalinlik, _en_et, MyExtension._ToDoubleR(e.Value), 0);
                    gridView1.SetRowCellValue(e.RowHandle, gridView1.Columns[5], result * adet); //CIKILACAK KG
                }

            }
            else if (e.Column == gridView1.Columns[5])
            {
                if (clsGenel.SecilenFirma == clsGenel.FirmaSecimi.GARMEREN)
                {
                    // Count = entered kilos / weight of one piece of the current requested length.
                    // For example, 10 / 2.5 = 4, and the result is not rounded.
                    double boy = MyExtension._ToDoubleR(gridView1.GetFocusedRowCellValue(gridView1.Columns[4]));
                    double result = clsFormulHesaplama.Instance.formulGetir(_sekil, _yuzey, _cap_kalinlik, _en_et, boy, 0);
                    // For GARMEREN, the entered kilos divided by the weight of one piece of the
                    // requested length sets Adet; a length of 0 yields infinity.
                    gridView1.SetFocusedRowCellValue(gridView1.Columns[6], MyExtension._ToDoubleR(e.Value) / result); //ADET
                }
                else if (_telMi == true)
                {
                    // For PAKET products the entered kilos are passed in the length position. The
                    // result × 1000 becomes the requested length, and the count is left unchanged.
                    double kiloAg = clsFormulHesaplama.Instance.formulGetir(_sekil, _yuzey, _cap_kalinlik, _en_et, MyExtension._ToDoubleR(e.Value), 0);
                    gridView1.SetFocusedRowCellValue(gridView1.Columns[4], kiloAg * 1000); //ÇIKILACAK BOY
                }
                else
                {
                    double boy = MyExtension._ToDoubleR(gridView1.GetFocusedRowCellValue(gridView1.Columns[4]));
                    double result = clsFormulHesaplama.Instance.formulGetir(_sekil, _yuzey, _cap_kalinlik, _en_et, boy, 0);
                    gridView1.SetFocusedRowCellValue(gridView1.Columns[6], MyExtension._ToDoubleR(e.Value) / result); //ADET
                }
            }
            else if (e.Column == gridView1.Columns[6])
            {
                // The new count × weight of one piece of the current requested length gives the
                // requested kilos.
                double adet = MyExtension._ToDoubleR(e.Value);
                double boy = MyExtension._ToDoubleR(gridView1.GetFocusedRowCellValue(gridView1.Columns[4]));
                double result = clsFormulHesaplama.Instance.formulGetir(_sekil, _yuzey, _cap_kalinlik, _en_et, boy, 0);
                gridView1.SetFocusedRowCellValue(gridView1.Columns[5], result * adet); //CIKILACAK KG
            }
            else if (e.Column == gridView1.Columns[9])
            {
                // Flips the column 9 flag (read as tamLot) from its current value, the same way
                // the "#" column is handled above.
                gridView1.SetFocusedRowCellValue(gridView1.Columns[9], !MyExtension._ToBooleanR(gridView1.GetFocusedRowCellValue(gridView1.Columns[9])));
                bool tamLot = MyExtension._ToBooleanR(gridView1.GetFocusedRowCellValue(gridView1.Columns[9]));
                if (tamLot == true)
                {
                    if (clsGenel.SecilenFirma == clsGenel.FirmaSecimi.GARMEREN)
                    {
                        double adet = MyExtension._ToDoubleR(e.Value);
                        double topBoy = MyExtension._ToDoubleR(gridView1.GetFocusedRowCellValue(gridView1.Columns[2]));
                        gridView1.SetFocusedRowCellValue(gridView1.Columns[4], topBoy); //ÇIKILACAK BOY

                        double result = clsFormulHesaplama.Instance.formulGetir(_sekil, _yuzey, _cap_kalinlik, _en_et, topBoy, 0);
                        gridView1.SetFocusedRowCellValue(gridView1.Columns[5], result * adet); //CIKILACAK KG
                    }
                    else if (_telMi == true)
                    {
                        // For PAKET products a full lot copies the lot's length and kilos into the
                        // requested columns and leaves the count as it is.
                        double topBoy = MyExtension._ToDoubleR(gridView1.GetFocusedRowCellValue(gridView1.Columns[2]));
                        double topKilo = MyExtension._ToDoubleR(gridView1.GetFocusedRowCellValue(gridView1.Columns[3]));
                        gridView1.SetFocusedRowCellValue(gridView1.Columns[4], topBoy); //ÇIKILACAK BOY
                        gridView1.SetFocusedRowCellValue(gridView1.Columns[5], topKilo); //CIKILACAK KG
                    }
                    else
                    {
                        // Copies the lot's length and kilos into the requested columns, then sets
                        // the count to lot kilos / weight of one piece of full lot length.
                        double topBoy = MyExtension._ToDoubleR(gridView1.GetFocusedRowCellValue(gridView1.Columns[2]));
                        double topKilo = MyExtension._ToDoubleR(gridView1.GetFocusedRowCellValue(gridView1.Columns[3]));
                        gridView1.SetFocusedRowCellValue(gridView1.Columns[4], topBoy); //ÇIKILACAK BOY
                        gridView1.SetFocusedRowCellValue(gridView1.Columns[5], topKilo); //CIKILACAK KG

                        double result = clsFormulHesaplama.Instance.formulGetir(_sekil, _yuzey, _cap_kalinlik, _en_et, topBoy, 0);
                        gridView1.SetFocusedRowCellValue(gridView1.Columns[6], topKilo / result); //ADET
                    }
                }
                else
                {
                    // Clearing the flag zeroes requested length and kilos but leaves the count
                    // unchanged.
                    gridView1.SetFocusedRowCellValue(gridView1.Columns[4], 0); //ÇIKILACAK BOY
                    gridView1.SetFocusedRowCellValue(gridView1.Columns[5], 0); //CIKILACAK KG
                }

                // Keeps the "#" selection equal to the full-lot flag, so marking a full lot also
                // selects the row and clearing it deselects the row.
                gridView1.SetFocusedRowCellValue(gridView1.Columns[7], tamLot);

                // Advances focus with wrap-around, as the "#" column does.
                if (gridView1.RowCount == gridView1.FocusedRowHandle + 1)
                {
                    gridView1.MoveFirst();
                    return;
                }

                gridView1.MoveNext();
            }
        }
    }
}
