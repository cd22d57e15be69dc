/*
 * Shows the lines of one order header so goods received against them can be entered, and turns the
 * entered weights into a stock slip. The constructor stores the header and depot IDs, and Load
 * fills liste, the grid's data source and the state every handler shares, with the quantity still
 * open on each order line. The row button hands a copy of one entry to frmIslemeAl and puts the
 * edited copy back only when that form's ifade flag is set. btnKaydet_Click then reads liste,
 * builds one slip line per entry with a positive weight, adds the slip and, on success, rewrites
 * the lot records of every entry.
 */
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using MyLibrary;
using VALSAVIO.MalSevkiyatYonetimi;
using VALSAVIO.MalSevkiyatYonetimi.DosyaGoruntuleme;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using VALSAVIO.Genel;

namespace VALSAVIO.MalKabulYonetimi
{
public class frmMalKabulBasla : XtraForm
{
/// <summary>
/// Header ID, used in every query's WHERE clause and appended to the shared-folder path.
/// </summary>
private int _ID;
private int _DepoID;
/// <summary>
/// One entry per order line, bound to the grid; the edit dialog replaces entries here and the save
/// step reads them back.
/// </summary>
private List<clsModel> liste = new List<clsModel>();
private IContainer components;
private GroupControl groupControl1;
private GroupControl groupControl2;
private Label lblTarih;
private Label label4;
private Label label2;
private Label lblSiparisNo;
private Label label3;
private Label label1;
private SimpleButton btnKapat;
private SimpleButton btnKaydet;
private SimpleButton btnDepocuDegistir;
private Label lblDepocu;
private Label label6;
private Label label5;
private Panel pnlMesaj;
private Panel panel2;
private TextBox txtMesaj;
private SimpleButton btnMesajKapat;
private GridControl gridControl1;
private GridView gridView1;
private SimpleButton btnDosyaGor;
/// <summary>
/// InitializeComponent must run first, because the labels set below are created there.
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
	// Only one firm choice checks the order folder; for every other choice the file button is
	// hidden. If the folder cannot be read, a warning is shown and the button keeps its designer
	// visibility.
	if (clsGenel.SecilenFirma == clsGenel.FirmaSecimi.Tallalio)
	{
		try
		{
			// The ID is appended with no separator, so with ID 42 the setting's value is followed
			// directly by "42".
			string klasorYolu = System.Configuration.ConfigurationManager.AppSettings["SiparisKlasoru"] + this._ID;
			// The using block releases the folder connection as soon as the files have been
			// counted.
			using (new ConnectToSharedFolder(klasorYolu))
			{
				this.btnDosyaGor.Visible = MyTools.Instance.FizikselDosyalariGetir(klasorYolu).Count > 0;
			}
		}
		catch (Exception ex)
		{
			MessageBox.Show("Sipariş Dosyalarına Erişilemedi: " + ex.Message, "KULLANICI BİLGİSİ", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
		}
	}
	else
	{
		this.btnDosyaGor.Visible = false;
	}
	// The left join keeps the header row even when no user matches DEPOCU_ID.
	this.lblDepocu.Text = MyExtension._ToString(MyConnect.Instance.ExecuteScalar(clsGenel.MyConnect, string.Format("SELECT UNVAN FROM LANRERO_{0}_SIPARIS_B AS FB LEFT OUTER JOIN LANRERO_KULLANICILAR AS KL ON FB.DEPOCU_ID = KL.ID WHERE FB.ID = {1}", clsGenel.User.firmaBilgileri.FirmaKodu, this._ID), CommandType.Text, 60, out MyConnect.Instance.exp, new MyConnect.KomutArgumanlari[0]));
	// Cleared first so that loading again does not append a second copy of the lines.
	this.liste.Clear();
	string personelMesaji = MyExtension._ToString(MyConnect.Instance.ExecuteScalar(clsGenel.MyConnect, string.Format("SELECT PERSONEL_MESAJI FROM LANRERO_{0}_SIPARIS_B WHERE ID = {1}", clsGenel.User.firmaBilgileri.FirmaKodu, this._ID), CommandType.Text, 60, out MyConnect.Instance.exp, new MyConnect.KomutArgumanlari[0]));
	// The message panel appears only when the text is not blank after trimming.
	if (personelMesaji.Trim() != string.Empty)
	{
		this.pnlMesaj.Visible = true;
		this.txtMesaj.Text = personelMesaji;
	}
	// Column 9 is the ordered quantity minus everything already recorded against that line in
	// FSATIR, with ISNULL giving 0 when nothing is recorded: 1000 ordered with 300 and 200
	// recorded gives 500. The columns are read by position in the initializer below, so their
	// order must match it.
	foreach (DataRow row in MyConnect.Instance.ExecuteReader(clsGenel.MyConnect, string.Format("SELECT FS.ID, MZ.KODU, TDK.ACIKLAMA, MNS.ACIKLAMA, SKL.ACIKLAMA, MZ.YUZEY, MZ.KALITE, MZ.EN_ET, MZ.CAP_KALINLIK, FS.MIKTAR - ISNULL((SELECT SUM(MIKTAR) FROM LANRERO_{1}_FSATIR WHERE SIPARIS_SATIR_ID = FS.ID), 0), FS.MUSTERI_STOK_KODU, MZ.SERI_LOT FROM LANRERO_{1}_SIPARIS_S AS FS LEFT OUTER JOIN LANRERO_{1}_MALZEME AS MZ ON FS.ITEM_ID=MZ.ID LEFT OUTER JOIN LANRERO_{1}_KATEGORI AS MNS ON MZ.MENSEI_ID = MNS.ID LEFT OUTER JOIN LANRERO_{1}_KATEGORI AS SKL ON MZ.SEKIL_ID = SKL.ID  LEFT OUTER JOIN LANRERO_{1}_KATEGORI AS TDK ON MZ.TEDARIKCI_ID = TDK.ID WHERE FS.BASLIK_ID = {0}", this._ID, clsGenel.User.firmaBilgileri.FirmaKodu), CommandType.Text, 60, out MyConnect.Instance.exp, new MyConnect.KomutArgumanlari[0]).Rows)
	{
		// Each entry starts with an empty lot list, which the edit dialog fills.
		this.liste.Add(new clsModel
		{
			ID = MyExtension._ToIntegerR(row[0]),
			UrunKodu = MyExtension._ToString(row[1]),
			Tedarikci = MyExtension._ToString(row[2]),
			Mensei = MyExtension._ToString(row[3]),
			Sekil = MyExtension._ToString(row[4]),
			Yuzey = MyExtension._ToString(row[5]),
			Kalite = MyExtension._ToString(row[6]),
			EnEt = MyExtension._ToDoubleR(row[7]),
			CapKalinlik = MyExtension._ToDoubleR(row[8]),
			ToplamAgirlik = MyExtension._ToDoubleR(row[9]),
			TahminiBoyAraligi = MyExtension._ToDoubleR(MyExtension._ToString(row[10]).Replace(MyTools.Instance.OndalikYanSperator, MyTools.Instance.OndalikSperator)),
			Lot = MyExtension._ToBooleanR(row[11]),
			DETAYLAR = new List<clsLot>()
		});
	}
	// The hard-coded indexes below assume the grid's auto-created columns follow the model's
	// property order; column 11 is read again as a boolean in gridView1_MasterRowExpanded.
	this.gridControl1.DataSource = this.liste;
	this.gridView1.Columns[0].Visible = (this.gridView1.Columns[11].Visible = false);
	this.gridView1.Columns[1].Caption = "ÜRÜN KODU";
	this.gridView1.Columns[2].Caption = "TEDARİKÇİ";
	this.gridView1.Columns[3].Caption = "MENŞE";
	this.gridView1.Columns[4].Caption = "ŞEKİL";
	this.gridView1.Columns[5].Caption = "YÜZEY";
	this.gridView1.Columns[6].Caption = "KALİTE";
	this.gridView1.Columns[7].Caption = "EN / ET";
	this.gridView1.Columns[8].Caption = "ÇAP / KALINLIK";
	// Moves the column 8 display to the sixth visible position.
	this.gridView1.Columns[8].VisibleIndex = 6;
	this.gridView1.Columns[9].Caption = "KG";
	this.gridView1.Columns[9].DisplayFormat.FormatType = FormatType.Custom;
	this.gridView1.Columns[9].DisplayFormat.FormatString = "{0:N0}";
	this.gridView1.Columns[10].Caption = "BOY ARALIĞI";
	this.gridView1.Columns[10].DisplayFormat.FormatType = FormatType.Custom;
	this.gridView1.Columns[10].DisplayFormat.FormatString = "{0:N0}";
	for (int i = 0; i < this.gridView1.Columns.Count; i++)
	{
		this.gridView1.Columns[i].AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center;
	}
	// Glyph-only button editors with text editing disabled, so each cell acts as a button and
	// raises the handler attached here.
	RepositoryItemButtonEdit islemeAlEdit = new RepositoryItemButtonEdit();
	islemeAlEdit.ButtonClick += this.islemeAlEdit_ButtonClick;
	islemeAlEdit.Buttons[0].Kind = ButtonPredefines.Glyph;
	islemeAlEdit.TextEditStyle = TextEditStyles.DisableTextEditor;
	islemeAlEdit.Buttons[0].Image = Properties.Resources.icn24_trasfer;
	RepositoryItemButtonEdit detaylarEdit = new RepositoryItemButtonEdit();
	detaylarEdit.ButtonClick += this.detaylarEdit_ButtonClick;
	detaylarEdit.Buttons[0].Kind = ButtonPredefines.Glyph;
	detaylarEdit.TextEditStyle = TextEditStyles.DisableTextEditor;
	detaylarEdit.Buttons[0].Image = Properties.Resources.icn24_detaylar;
	// Unbound columns have no data field; being added after the bound ones, they are the last two
	// columns.
	this.gridView1.Columns.Add(new GridColumn
	{
		Caption = "İŞLEME AL",
		UnboundType = UnboundColumnType.Object,
		ColumnEdit = islemeAlEdit,
		Visible = true
	});
	this.gridView1.Columns.Add(new GridColumn
	{
		Caption = "DETAYLAR",
		UnboundType = UnboundColumnType.Object,
		ColumnEdit = detaylarEdit,
		Visible = true
	});
	// Count - 2 leaves the two button columns editable, so their buttons still respond to clicks.
	for (int j = 0; j < this.gridView1.Columns.Count - 2; j++)
	{
		this.gridView1.Columns[j].OptionsColumn.AllowEdit = false;
		this.gridView1.Columns[j].OptionsColumn.ReadOnly = true;
	}
	this.gridView1.BestFitColumns();
	// Moves the last column, the detail button, to the first visible position.
	this.gridView1.Columns[this.gridView1.Columns.Count - 1].VisibleIndex = 0;
}

/// <summary>
/// Works on the focused row rather than on the sender, so it relies on the clicked row being
/// focused.
/// </summary>
private void detaylarEdit_ButtonClick(object sender, ButtonPressedEventArgs e)
{
	// The clicked row's own state decides: an open detail is closed, a closed one is opened.
	if (this.gridView1.GetMasterRowExpanded(this.gridView1.FocusedRowHandle))
	{
		this.gridView1.CollapseMasterRow(this.gridView1.FocusedRowHandle);
		return;
	}
	this.gridView1.ExpandMasterRow(this.gridView1.FocusedRowHandle);
}

private void islemeAlEdit_ButtonClick(object sender, ButtonPressedEventArgs e)
{
	// Collapsing first means a later expand runs gridView1_MasterRowExpanded again against the
	// possibly replaced entry.
	this.gridView1.CollapseMasterRow(this.gridView1.FocusedRowHandle);
	frmIslemeAl islemeAlFormu = new frmIslemeAl();
	// The dialog gets a new model filled field by field, and each lot is copied, so closing the
	// dialog without ifade leaves the entry in liste unchanged.
	islemeAlFormu.model = new clsModel();
	islemeAlFormu.model.DETAYLAR = new List<clsLot>();
	// The focused row's own item is found in liste, so sorting or filtering the grid does not
	// change which line is edited.
	int satir = this.liste.IndexOf((clsModel)this.gridView1.GetFocusedRow());
	islemeAlFormu.model.CapKalinlik = this.liste[satir].CapKalinlik;
	foreach (clsLot current in this.liste[satir].DETAYLAR)
	{
		islemeAlFormu.model.DETAYLAR.Add(new clsLot
		{
			ID = current.ID,
			LotNo = current.LotNo,
			ReelBoy = current.ReelBoy,
			ReelKilo = current.ReelKilo,
			KantarKg = (this.liste[satir].Lot ? 0.0 : current.KantarKg)
		});
	}
	islemeAlFormu.model.EnEt = this.liste[satir].EnEt;
	islemeAlFormu.model.ID = this.liste[satir].ID;
	islemeAlFormu.model.Kalite = this.liste[satir].Kalite;
	islemeAlFormu.model.Mensei = this.liste[satir].Mensei;
	islemeAlFormu.model.Sekil = this.liste[satir].Sekil;
	islemeAlFormu.model.TahminiBoyAraligi = this.liste[satir].TahminiBoyAraligi;
	islemeAlFormu.model.Tedarikci = this.liste[satir].Tedarikci;
	islemeAlFormu.model.ToplamAgirlik = this.liste[satir].ToplamAgirlik;
	islemeAlFormu.model.UrunKodu = this.liste[satir].UrunKodu;
	islemeAlFormu.model.Yuzey = this.liste[satir].Yuzey;
	islemeAlFormu.model.Lot = this.liste[satir].Lot;
	islemeAlFormu.ShowDialog();
	// Only when the dialog sets ifade is the whole entry replaced by the dialog's model.
	if (islemeAlFormu.ifade)
	{
		this.liste[satir] = islemeAlFormu.model;
	}
	// The same list is assigned again and the columns refitted after every dialog, whether or not
	// an entry was replaced.
	this.gridControl1.DataSource = this.liste;
	this.gridView1.BestFitColumns();
}

/// <summary>
/// Detail rows come from the entry's lot list. Columns 0, 5 and 6 are hidden, and when the master
/// row's column 11 is false the lot and length columns are hidden as well.
/// </summary>
private void gridView1_MasterRowExpanded(object sender, CustomMasterRowEventArgs e)
{
	GridView gridView = this.gridView1.GetDetailView(e.RowHandle, e.RelationIndex) as GridView;
	gridView.Columns[0].Visible = (gridView.Columns[5].Visible = (gridView.Columns[6].Visible = false));
	gridView.Columns[1].Caption = "LOT NO";
	gridView.Columns[2].Caption = "BOY";
	gridView.Columns[3].Caption = "TAH. KG";
	gridView.Columns[4].Caption = "KANTAR KG";
	gridView.Columns[7].Caption = "TOLERANS";
	if (!MyExtension._ToBooleanR(this.gridView1.GetRowCellValue(e.RowHandle, this.gridView1.Columns[11])))
	{
		gridView.Columns[1].Visible = (gridView.Columns[2].Visible = false);
	}
	gridView.Columns[2].DisplayFormat.FormatType = FormatType.Numeric;
	gridView.Columns[3].DisplayFormat.FormatType = FormatType.Numeric;
	gridView.Columns[4].DisplayFormat.FormatType = FormatType.Numeric;
	gridView.Columns[2].DisplayFormat.FormatString = (gridView.Columns[3].DisplayFormat.FormatString = (gridView.Columns[4].DisplayFormat.FormatString = "{0:N0}"));
	gridView.OptionsBehavior.Editable = false;
	gridView.OptionsBehavior.ReadOnly = true;
	gridView.OptionsView.ColumnAutoWidth = false;
	// Columns 2 to 4 get sum footers; clearing first keeps repeated expansions from stacking
	// duplicate summaries.
	for (int i = 2; i < 5; i++)
	{
		gridView.Columns[i].Summary.Clear();
		gridView.Columns[i].Summary.Add(SummaryItemType.Sum, gridView.Columns[i].FieldName, "{0:N0}");
	}
	gridView.BestFitColumns();
}

private void btnKaydet_Click(object sender, EventArgs e)
{
	// Anything but Yes leaves the form open with nothing written.
	if (MessageBox.Show("İŞLEMLERİNİZ KAYDEDİLECEKTİR.\nONAYLIYOR MUSUNUZ?", "KULLANICI BİLGİSİ", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
	{
		return;
	}
	string belge_no = "";
	string musteri_siparis_no = "";
	string aciklamasi = "";
	int cari_id = 0;
	int ambar_id = 0;
	// Reads the header fields the slip needs; if no row comes back the defaults above stay, and
	// with several rows the last one wins.
	foreach (DataRow row in MyConnect.Instance.ExecuteReader(clsGenel.MyConnect, string.Format("SELECT CARI_ID, BELGE_NO, MUSTERI_SIPARIS_NO, ACIKLAMASI, AMBAR_ID FROM LANRERO_{0}_SIPARIS_B WHERE ID = {1}", clsGenel.User.firmaBilgileri.FirmaKodu, this._ID), CommandType.Text, 60, out MyConnect.Instance.exp, new MyConnect.KomutArgumanlari[0]).Rows)
	{
		cari_id = MyExtension._ToIntegerR(row[0]);
		belge_no = MyExtension._ToString(row[1]);
		musteri_siparis_no = MyExtension._ToString(row[2]);
		aciklamasi = MyExtension._ToString(row[3]);
		ambar_id = MyExtension._ToIntegerR(row[4]);
	}
	List<clsSiparisSatir> list = new List<clsSiparisSatir>();
	// Slip line numbers start at 1 and rise by one for each line added below.
	int SATIR_NO = 1;
	// For this firm choice every lot's ReelKilo is overwritten in place with its scale weight, so
	// the skip test below uses scale weights.
	if (clsGenel.SecilenFirma == clsGenel.FirmaSecimi.Dorvezo)
	{
		this.liste.ForEach(delegate(clsModel x)
		{
			x.DETAYLAR.ForEach(delegate(clsLot y)
			{
				y.ReelKilo = y.KantarKg;
			});
		});
	}
	foreach (clsModel item in this.liste)
	{
		// An entry whose lots' ReelKilo sum is 0 or less gets no slip line; for example, two lots
		// of 0 kg are skipped.
		if (item.DETAYLAR.Sum((clsLot x) => x.ReelKilo) <= 0.0)
		{
			continue;
		}
		List<clsSeriLot> seriLot = new List<clsSeriLot>();
		// Serial and lot rows are built only for lot-tracked items, and only from lots with a
		// scale weight above 0.
		if (item.Lot)
		{
			foreach (clsLot lot in (from x in item.DETAYLAR
			where x.KantarKg > 0.0
			select x).ToList<clsLot>())
			{
				double birimAgirlik = clsFormulHesaplama.Instance.formulGetir(item.Sekil, item.Yuzey, item.CapKalinlik, item.EnEt, lot.ReelBoy, lot.KantarKg);
				// Piece count is the scale weight divided by the formula's unit weight, so 1200 kg
				// at 300 kg gives 4. A zero unit weight gives 0 instead of dividing by zero.
				int adet = (birimAgirlik == 0.0) ? 0 : MyExtension._ToIntegerR(lot.KantarKg / birimAgirlik);
				seriLot.Add(new clsSeriLot
				{
					Miktar = lot.KantarKg,
					LotNo = lot.LotNo,
					Aciklama = "",
					ReelBoy = lot.ReelBoy,
					En_Et = MyExtension._ToIntegerR(item.EnEt),
					Cap_Kalinlik = item.CapKalinlik,
					TahMiktar = lot.ReelKilo,
					ReelMiktar = lot.KantarKg,
					TahBoy = lot.ReelBoy,
					YuklenecekMiktar = adet,
					Tolerans = lot.Tolerans
				});
			}
		}
		// Reloads the order line's unit, price, multipliers, discount and VAT. Its quantity is the
		// sum of KantarKg over all the entry's lots.
		foreach (DataRow row2 in MyConnect.Instance.ExecuteReader(clsGenel.MyConnect, string.Format("SELECT FS.ID, BASLIK_ID, ITEM_ID, FS.BIRIM_ID, BIRIM_FIYAT, FS.CARPAN1, FS.CARPAN2, INDIRIM_TURU, INDIRIM, FS.KDV_ORAN, MZ.SERI_LOT FROM LANRERO_{0}_SIPARIS_S AS FS LEFT OUTER JOIN LANRERO_{1}_MALZEME AS MZ ON FS.ITEM_ID = MZ.ID WHERE FS.ID = {2}", clsGenel.User.firmaBilgileri.FirmaKodu, clsGenel.User.firmaBilgileri.FirmaKodu, item.ID), CommandType.Text, 60, out MyConnect.Instance.exp, new MyConnect.KomutArgumanlari[0]).Rows)
		{
			list.Add(new clsSiparisSatir
			{
				SIPARIS_SATIR_ID = MyExtension._ToIntegerR(row2[0]),
				SIPARIS_BASLIK_ID = MyExtension._ToIntegerR(row2[1]),
				ItemID = MyExtension._ToIntegerR(row2[2]),
				BirimID = MyExtension._ToIntegerR(row2[3]),
				Miktar = item.DETAYLAR.Sum((clsLot x) => x.KantarKg),
				Fiyat = MyExtension._ToDoubleR(row2[4]),
				Carpan1 = MyExtension._ToDoubleR(row2[5]),
				Carpan2 = MyExtension._ToDoubleR(row2[6]),
				IndirimCesidi = MyExtension._ToBooleanR(row2[7]),
				Indirim = MyExtension._ToDoubleR(row2[8]),
				KdvOran = MyExtension._ToDoubleR(row2[9]),
				SeriLot = MyExtension._ToBooleanR(row2[10]),
				SeriLotlar = seriLot,
				KonsinyeMiktar = 0.0,
				MusteriStokKodu = "",
				IrsaliyeB_ID = 0,
				IrsaliyeS_ID = 0,
				Kategori = "",
				Kodu = "",
				SATIR_NO = SATIR_NO++,
				TeslimTarihi = DateTime.Now,
				Turu = (int)FisTipi.Siparis,
				UreticiKodu = "",
				visi = true,
				YuklenenMiktar = 0.0,
				ID = 0,
				KonsinyeB_ID = 0,
				KonsinyeS_ID = 0,
				RezervB_ID = 0,
				RezervS_ID = 0,
				Aciklamasi = "",
				Birim = ""
			});
		}
	}
	// A result above 0 counts as success; otherwise the last error held in MyConnect.Instance.exp
	// is shown and the form stays open.
	if (clsStokFisiIslemleri.Instance.FisEkle(new clsFisB
	{
		AMBAR_ID1 = ambar_id,
		ACIKLAMASI = aciklamasi,
		BELGE_NO = belge_no,
		CARI_ID = cari_id,
		AMBAR_ID2 = 0,
		EKLEYEN_ID = clsGenel.User.ID,
		EKLEYEN_SAATI = MyTools.Instance.SaatiSayiya(DateTime.Now.Hour, DateTime.Now.Minute, DateTime.Now.Second),
		EKLEYEN_TARIHI = DateTime.Now,
		FaturaID = 0,
		FIRMA_ID1 = 0,
		FIRMA_ID2 = 0,
		FIS_NO = clsStokFisiIslemleri.Instance.YeniFisNo(),
		ID = 0,
		KurDegeri = 1.0,
		PROJE_ID = 0,
		KurID = 0,
		RezervTarihi = DateTime.Now,
		SAAT = MyTools.Instance.SaatiSayiya(DateTime.Now.Hour, DateTime.Now.Minute, DateTime.Now.Second),
		SEVKIYAT_ID = 0,
		MUSTERI_SIPARIS_NO = musteri_siparis_no,
		UretimID = 0,
		TUR = (int)FisTipi.Siparis,
		TESLIM_TARIHI = DateTime.Now,
		TARIH = DateTime.Now,
		Satirlar = list
	}) > 0)
	{
		// For every entry in liste, skipped ones included, each lot's item, lot and DOKUM_NO
		// triple is deleted and then inserted, so each triple ends up with exactly one row.
		foreach (clsModel model in this.liste)
		{
			// The item ID is looked up once per entry and shared by all of that entry's lots.
			int itemId = MyConnect.Instance.ExecuteScalar_Int(clsGenel.MyConnect, string.Format("SELECT ITEM_ID FROM LANRERO_{0}_SIPARIS_S WHERE ID = {1}", clsGenel.User.firmaBilgileri.FirmaKodu, model.ID), CommandType.Text, 60, out MyConnect.Instance.exp, new MyConnect.KomutArgumanlari[0]);
			foreach (clsLot detay in model.DETAYLAR)
			{
				MyConnect.Instance.ExecuteNonQuery(clsGenel.MyConnect, "DELETE FROM LANRERO_" + clsGenel.User.firmaBilgileri.FirmaKodu + "_LOT_DOKUMNO where LOT_NO=@LOT_NO AND ITEM_ID=@ITEM_ID AND DOKUM_NO=@DOKUM_NO", CommandType.Text, 60, out MyConnect.Instance.exp, new MyConnect.KomutArgumanlari[]
				{
					new MyConnect.KomutArgumanlari
					{
						Parametre = itemId,
						ParametreAdi = "@ITEM_ID"
					},
					new MyConnect.KomutArgumanlari
					{
						Parametre = detay.LotNo,
						ParametreAdi = "@LOT_NO"
					},
					new MyConnect.KomutArgumanlari
					{
						Parametre = detay.DokumNo,
						ParametreAdi = "@DOKUM_NO"
					}
				});
				MyConnect.Instance.ExecuteNonQuery(clsGenel.MyConnect, "INSERT INTO[dbo].[LANRERO_" + clsGenel.User.firmaBilgileri.FirmaKodu + "_LOT_DOKUMNO]( [ITEM_ID], [LOT_NO], [DOKUM_NO]) VALUES (@ITEM_ID, @LOT_NO, @DOKUM_NO)", CommandType.Text, 60, out MyConnect.Instance.exp, new MyConnect.KomutArgumanlari[]
				{
					new MyConnect.KomutArgumanlari
					{
						Parametre = itemId,
						ParametreAdi = "@ITEM_ID"
					},
					new MyConnect.KomutArgumanlari
					{
						Parametre = detay.LotNo,
						ParametreAdi = "@LOT_NO"
					},
					new MyConnect.KomutArgumanlari
					{
						Parametre = detay.DokumNo,
						ParametreAdi = "@DOKUM_NO"
					}
				});
			}
		}
		MessageBox.Show("FİŞİNİZ SİSTEME İŞLENMİŞTİR.", "KULLANICI BİLGİSİ", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
		// When any of the saved order lines is reported as already sold on, their IDs go to a form
		// that assigns the references before this form closes.
		if (clsAnaSiparisModulu.Instance.GelenSatinalmaSiparisindenMalSatildiMi(list.Select((clsSiparisSatir x) => x.SIPARIS_SATIR_ID).ToList<int>()) > 0)
		{
			new frmYoldakiSatislarinReferansiniAtama(list.Select((clsSiparisSatir x) => x.SIPARIS_SATIR_ID).ToList<int>()).ShowDialog();
		}
		base.Close();
		return;
	}
	MessageBox.Show("FİŞ EKLEME HATASI: " + MyConnect.Instance.exp.Message, "KULLANICI BİLGİSİ", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
}

private void btnKapat_Click(object sender, EventArgs e)
{
	// Closing discards every entry edited in this form.
	if (MessageBox.Show("İŞLEMLERİNİZ KAYDEDİLMEYECEKTİR.\nONAYLIYOR MUSUNUZ?", "KULLANICI BİLGİSİ", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
	{
		base.Close();
	}
}

private void btnMesajKapat_Click(object sender, EventArgs e)
{
	this.pnlMesaj.Visible = false;
}

private void btnDosyaGor_Click(object sender, EventArgs e)
{
	// The files form opens only while the grid has at least one row.
	if (this.gridView1.RowCount > 0)
	{
		new frmSiparisDosyalari(this._ID).ShowDialog();
	}
}

private void btnDepocuDegistir_Click(object sender, EventArgs e)
{
	// The current assignee is passed to the selection form, and the label is read again afterwards
	// whatever the dialog's outcome.
	int depocu_id = MyConnect.Instance.ExecuteScalar_Int(clsGenel.MyConnect, string.Format("SELECT DEPOCU_ID FROM LANRERO_{0}_SIPARIS_B WHERE ID = {1}", clsGenel.User.firmaBilgileri.FirmaKodu, this._ID), CommandType.Text, 60, out MyConnect.Instance.exp, new MyConnect.KomutArgumanlari[0]);
	new frmDepocuSecimi(this._ID, this._DepoID, depocu_id, true).ShowDialog();
	this.lblDepocu.Text = MyExtension._ToString(MyConnect.Instance.ExecuteScalar(clsGenel.MyConnect, string.Format("SELECT UNVAN FROM LANRERO_{0}_SIPARIS_B AS FB LEFT OUTER JOIN LANRERO_KULLANICILAR AS KL ON FB.DEPOCU_ID = KL.ID WHERE FB.ID = {1}", clsGenel.User.firmaBilgileri.FirmaKodu, this._ID), CommandType.Text, 60, out MyConnect.Instance.exp, new MyConnect.KomutArgumanlari[0]));
}

/// <summary>
/// Disposes the designer component container, if one was created, before the base form.
/// </summary>
protected override void Dispose(bool disposing)
{
	if (disposing && this.components != null)
	{
		this.components.Dispose();
	}
	base.Dispose(disposing);
}

/// <summary>
/// Designer layout. Apart from the two grid button editors set up in Load, every event handler is
/// attached here, including Load and MasterRowExpanded.
/// </summary>
private void InitializeComponent()
{
	System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMalKabulBasla));
	this.groupControl1 = new GroupControl();
	this.btnDepocuDegistir = new SimpleButton();
	this.lblDepocu = new Label();
	this.label6 = new Label();
	this.label5 = new Label();
	this.btnKapat = new SimpleButton();
	this.btnKaydet = new SimpleButton();
	this.lblTarih = new Label();
	this.label4 = new Label();
	this.label2 = new Label();
	this.lblSiparisNo = new Label();
	this.label3 = new Label();
	this.label1 = new Label();
	this.groupControl2 = new GroupControl();
	this.pnlMesaj = new Panel();
	this.panel2 = new Panel();
	this.txtMesaj = new TextBox();
	this.btnMesajKapat = new SimpleButton();
	this.gridControl1 = new GridControl();
	this.gridView1 = new GridView();
	this.btnDosyaGor = new SimpleButton();
	((System.ComponentModel.ISupportInitialize)this.groupControl1).BeginInit();
	this.groupControl1.SuspendLayout();
	((System.ComponentModel.ISupportInitialize)this.groupControl2).BeginInit();
	this.groupControl2.SuspendLayout();
	this.pnlMesaj.SuspendLayout();
	this.panel2.SuspendLayout();
	((System.ComponentModel.ISupportInitialize)this.gridControl1).BeginInit();
	((System.ComponentModel.ISupportInitialize)this.gridView1).BeginInit();
	base.SuspendLayout();
	this.groupControl1.Controls.Add(this.btnDosyaGor);
	this.groupControl1.Controls.Add(this.btnDepocuDegistir);
	this.groupControl1.Controls.Add(this.lblDepocu);
	this.groupControl1.Controls.Add(this.label6);
	this.groupControl1.Controls.Add(this.label5);
	this.groupControl1.Controls.Add(this.btnKapat);
	this.groupControl1.Controls.Add(this.btnKaydet);
	this.groupControl1.Controls.Add(this.lblTarih);
	this.groupControl1.Controls.Add(this.label4);
	this.groupControl1.Controls.Add(this.label2);
	this.groupControl1.Controls.Add(this.lblSiparisNo);
	this.groupControl1.Controls.Add(this.label3);
	this.groupControl1.Controls.Add(this.label1);
	this.groupControl1.Dock = DockStyle.Top;
	this.groupControl1.Location = new System.Drawing.Point(0, 0);
	this.groupControl1.Name = "groupControl1";
	this.groupControl1.Size = new System.Drawing.Size(1278, 134);
	this.groupControl1.TabIndex = 0;
	this.groupControl1.Text = "MAL KABUL BİLGİLERİ";
	this.btnDepocuDegistir.Appearance.Font = new System.Drawing.Font("Tahoma", 14.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 162);
	this.btnDepocuDegistir.Appearance.Options.UseFont = true;
	this.btnDepocuDegistir.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
	this.btnDepocuDegistir.Location = new System.Drawing.Point(135, 88);
	this.btnDepocuDegistir.Name = "btnDepocuDegistir";
	this.btnDepocuDegistir.Size = new System.Drawing.Size(112, 38);
	this.btnDepocuDegistir.TabIndex = 5;
	this.btnDepocuDegistir.Text = "DEĞİŞTİR";
	this.btnDepocuDegistir.Click += new System.EventHandler(btnDepocuDegistir_Click);
	this.lblDepocu.AutoSize = true;
	this.lblDepocu.Font = new System.Drawing.Font("Tahoma", 20f, System.Drawing.FontStyle.Bold);
	this.lblDepocu.Location = new System.Drawing.Point(280, 91);
	this.lblDepocu.Name = "lblDepocu";
	this.lblDepocu.Size = new System.Drawing.Size(25, 33);
	this.lblDepocu.TabIndex = 2;
	this.lblDepocu.Text = ":";
	this.label6.AutoSize = true;
	this.label6.Font = new System.Drawing.Font("Tahoma", 20f, System.Drawing.FontStyle.Bold);
	this.label6.Location = new System.Drawing.Point(244, 91);
	this.label6.Name = "label6";
	this.label6.Size = new System.Drawing.Size(25, 33);
	this.label6.TabIndex = 3;
	this.label6.Text = ":";
	this.label5.AutoSize = true;
	this.label5.Font = new System.Drawing.Font("Tahoma", 20f, System.Drawing.FontStyle.Bold);
	this.label5.Location = new System.Drawing.Point(12, 91);
	this.label5.Name = "label5";
	this.label5.Size = new System.Drawing.Size(129, 33);
	this.label5.TabIndex = 4;
	this.label5.Text = "DEPOCU";
	this.btnKapat.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
	this.btnKapat.Appearance.Font = new System.Drawing.Font("Tahoma", 14.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 162);
	this.btnKapat.Appearance.Options.UseFont = true;
	this.btnKapat.ImageOptions.Image = (System.Drawing.Image)resources.GetObject("btnKapat.ImageOptions.Image");
	this.btnKapat.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
	this.btnKapat.Location = new System.Drawing.Point(1166, 23);
	this.btnKapat.Name = "btnKapat";
	this.btnKapat.Size = new System.Drawing.Size(100, 100);
	this.btnKapat.TabIndex = 1;
	this.btnKapat.Text = "KAPAT";
	this.btnKapat.Click += new System.EventHandler(btnKapat_Click);
	this.btnKaydet.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
	this.btnKaydet.Appearance.Font = new System.Drawing.Font("Tahoma", 14.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 162);
	this.btnKaydet.Appearance.Options.UseFont = true;
	this.btnKaydet.ImageOptions.Image = (System.Drawing.Image)resources.GetObject("btnKaydet.ImageOptions.Image");
	this.btnKaydet.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
	this.btnKaydet.Location = new System.Drawing.Point(1060, 23);
	this.btnKaydet.Name = "btnKaydet";
	this.btnKaydet.Size = new System.Drawing.Size(100, 100);
	this.btnKaydet.TabIndex = 1;
	this.btnKaydet.Text = "KAYDET";
	this.btnKaydet.Click += new System.EventHandler(btnKaydet_Click);
	this.lblTarih.AutoSize = true;
	this.lblTarih.Font = new System.Drawing.Font("Tahoma", 20f, System.Drawing.FontStyle.Bold);
	this.lblTarih.Location = new System.Drawing.Point(280, 58);
	this.lblTarih.Name = "lblTarih";
	this.lblTarih.Size = new System.Drawing.Size(25, 33);
	this.lblTarih.TabIndex = 0;
	this.lblTarih.Text = ":";
	this.label4.AutoSize = true;
	this.label4.Font = new System.Drawing.Font("Tahoma", 20f, System.Drawing.FontStyle.Bold);
	this.label4.Location = new System.Drawing.Point(244, 58);
	this.label4.Name = "label4";
	this.label4.Size = new System.Drawing.Size(25, 33);
	this.label4.TabIndex = 0;
	this.label4.Text = ":";
	this.label2.AutoSize = true;
	this.label2.Font = new System.Drawing.Font("Tahoma", 20f, System.Drawing.FontStyle.Bold);
	this.label2.Location = new System.Drawing.Point(12, 58);
	this.label2.Name = "label2";
	this.label2.Size = new System.Drawing.Size(104, 33);
	this.label2.TabIndex = 0;
	this.label2.Text = "TARİH";
	this.lblSiparisNo.AutoSize = true;
	this.lblSiparisNo.Font = new System.Drawing.Font("Tahoma", 20f, System.Drawing.FontStyle.Bold);
	this.lblSiparisNo.Location = new System.Drawing.Point(280, 25);
	this.lblSiparisNo.Name = "lblSiparisNo";
	this.lblSiparisNo.Size = new System.Drawing.Size(25, 33);
	this.lblSiparisNo.TabIndex = 0;
	this.lblSiparisNo.Text = ":";
	this.label3.AutoSize = true;
	this.label3.Font = new System.Drawing.Font("Tahoma", 20f, System.Drawing.FontStyle.Bold);
	this.label3.Location = new System.Drawing.Point(244, 25);
	this.label3.Name = "label3";
	this.label3.Size = new System.Drawing.Size(25, 33);
	this.label3.TabIndex = 0;
	this.label3.Text = ":";
	this.label1.AutoSize = true;
	this.label1.Font = new System.Drawing.Font("Tahoma", 20f, System.Drawing.FontStyle.Bold);
	this.label1.Location = new System.Drawing.Point(12, 25);
	this.label1.Name = "label1";
	this.label1.Size = new System.Drawing.Size(181, 33);
	this.label1.TabIndex = 0;
	this.label1.Text = "SİPARİŞ NO";
	this.groupControl2.Controls.Add(this.pnlMesaj);
	this.groupControl2.Controls.Add(this.gridControl1);
	this.groupControl2.Dock = DockStyle.Fill;
	this.groupControl2.FireScrollEventOnMouseWheel = true;
	this.groupControl2.Location = new System.Drawing.Point(0, 134);
	this.groupControl2.Name = "groupControl2";
	this.groupControl2.Size = new System.Drawing.Size(1278, 496);
	this.groupControl2.TabIndex = 1;
	this.groupControl2.Text = "MAL KABUL SATIRLARI";
	this.pnlMesaj.Anchor = AnchorStyles.None;
	this.pnlMesaj.BackColor = System.Drawing.Color.Black;
	this.pnlMesaj.Controls.Add(this.panel2);
	this.pnlMesaj.Location = new System.Drawing.Point(390, 94);
	this.pnlMesaj.Name = "pnlMesaj";
	this.pnlMesaj.Size = new System.Drawing.Size(496, 191);
	this.pnlMesaj.TabIndex = 3;
	this.pnlMesaj.Visible = false;
	this.panel2.Anchor = AnchorStyles.None;
	this.panel2.BackColor = System.Drawing.Color.FromArgb(235, 236, 239);
	this.panel2.Controls.Add(this.txtMesaj);
	this.panel2.Controls.Add(this.btnMesajKapat);
	this.panel2.Location = new System.Drawing.Point(3, 3);
	this.panel2.Name = "panel2";
	this.panel2.Size = new System.Drawing.Size(490, 185);
	this.panel2.TabIndex = 3;
	this.txtMesaj.Font = new System.Drawing.Font("Tahoma", 25f);
	this.txtMesaj.Location = new System.Drawing.Point(3, 3);
	this.txtMesaj.Multiline = true;
	this.txtMesaj.Name = "txtMesaj";
	this.txtMesaj.Size = new System.Drawing.Size(484, 129);
	this.txtMesaj.TabIndex = 2;
	this.txtMesaj.TextAlign = HorizontalAlignment.Center;
	this.btnMesajKapat.Appearance.Font = new System.Drawing.Font("Tahoma", 24f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 162);
	this.btnMesajKapat.Appearance.Options.UseFont = true;
	this.btnMesajKapat.Location = new System.Drawing.Point(163, 138);
	this.btnMesajKapat.Name = "btnMesajKapat";
	this.btnMesajKapat.Size = new System.Drawing.Size(165, 44);
	this.btnMesajKapat.TabIndex = 1;
	this.btnMesajKapat.Text = "TAMAM";
	this.btnMesajKapat.Click += new System.EventHandler(btnMesajKapat_Click);
	this.gridControl1.Dock = DockStyle.Fill;
	this.gridControl1.Location = new System.Drawing.Point(2, 22);
	this.gridControl1.MainView = this.gridView1;
	this.gridControl1.Name = "gridControl1";
	this.gridControl1.Size = new System.Drawing.Size(1274, 472);
	this.gridControl1.TabIndex = 4;
	this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[]
	{
		this.gridView1
	});
	this.gridView1.GridControl = this.gridControl1;
	this.gridView1.Name = "gridView1";
	this.gridView1.OptionsView.ShowGroupPanel = false;
	this.gridView1.MasterRowExpanded += new CustomMasterRowEventHandler(gridView1_MasterRowExpanded);
	this.btnDosyaGor.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
	this.btnDosyaGor.Appearance.Font = new System.Drawing.Font("Tahoma", 14.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 162);
	this.btnDosyaGor.Appearance.Options.UseFont = true;
	this.btnDosyaGor.ImageOptions.Image = (System.Drawing.Image)resources.GetObject("btnDosyaGor.ImageOptions.Image");
	this.btnDosyaGor.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
	this.btnDosyaGor.Location = new System.Drawing.Point(954, 23);
	this.btnDosyaGor.Name = "btnDosyaGor";
	this.btnDosyaGor.Size = new System.Drawing.Size(100, 100);
	this.btnDosyaGor.TabIndex = 6;
	this.btnDosyaGor.Text = "DOSYA\r\nGÖR";
	this.btnDosyaGor.Click += new System.EventHandler(btnDosyaGor_Click);
	base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
	base.AutoScaleMode = AutoScaleMode.Font;
	base.ClientSize = new System.Drawing.Size(1278, 630);
	base.Controls.Add(this.groupControl2);
	base.Controls.Add(this.groupControl1);
	base.IconOptions.Icon = (System.Drawing.Icon)resources.GetObject("frmMalKabulBasla.IconOptions.Icon");
	base.Name = "frmMalKabulBasla";
	base.StartPosition = FormStartPosition.CenterScreen;
	this.Text = "MAL KABULE BAŞLA";
	base.WindowState = FormWindowState.Maximized;
	base.Load += new System.EventHandler(frmMalKabulBasla_Load);
	((System.ComponentModel.ISupportInitialize)this.groupControl1).EndInit();
	this.groupControl1.ResumeLayout(false);
	this.groupControl1.PerformLayout();
	((System.ComponentModel.ISupportInitialize)this.groupControl2).EndInit();
	this.groupControl2.ResumeLayout(false);
	this.pnlMesaj.ResumeLayout(false);
	this.panel2.ResumeLayout(false);
	this.panel2.PerformLayout();
	((System.ComponentModel.ISupportInitialize)this.gridControl1).EndInit();
	((System.ComponentModel.ISupportInitialize)this.gridView1).EndInit();
	base.ResumeLayout(false);
}
}
}
