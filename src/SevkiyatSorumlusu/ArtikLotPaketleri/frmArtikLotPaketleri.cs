/*
 * Lets the user tick leftover lot packages of an order and, after confirming, moves the ticked
 * ones with two stock vouchers. The first voucher removes each package under its current item and
 * lot. The second enters it again under the item found in the material table by quality, size and
 * shape. The caller must set fis and ArtikLotlar before the form is shown, because Load reads
 * both. Grid columns are addressed by position, so the property order of clsArtikLotModal fixes
 * which column gets which caption and format.
 */
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using MyLibrary;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using VALSAVIO.Genel;

namespace VALSAVIO.SevkiyatSorumlusu.ArtikLotPaketleri
{
    public partial class frmArtikLotPaketleri : XtraForm
    {
        public frmArtikLotPaketleri()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Must be assigned before Load runs. Load reads Musteri and SiparisNo from it, so a null
        /// value throws there.
        /// </summary>
        internal Model.SevkiyataHazirlar fis;
        /// <summary>
        /// Bound to the grid as its data source, so edits in the grid land on these objects. The
        /// transfer reads their Isaret flags, and StoktanLotEkle overwrites their UrunID and
        /// BirimID.
        /// </summary>
        public List<clsArtikLotModal> ArtikLotlar { get; set; }

        private void frmArtikLotPaketleri_Load(object sender, EventArgs e)
        {
            lblMusteri.Caption = fis.Musteri;
            lblSiparisNo.Caption = fis.SiparisNo;

            gridControl1.DataSource = ArtikLotlar;
            // Makes columns 3 to 12 read-only. Columns 0 and 1 are hidden below, so column 2,
            // captioned "#", is the only one the user can edit.
            for (int i = 3; i < 13; i++)
            {
                gridView1.Columns[i].OptionsColumn.AllowEdit = false;
                gridView1.Columns[i].OptionsColumn.ReadOnly = true;
            }

            gridView1.Columns[0].Visible = gridView1.Columns[1].Visible = false;
            gridView1.Columns[2].Caption = "#";
            gridView1.Columns[3].Caption = "ŞEKİL";
            gridView1.Columns[4].Caption = "YÜZEY";
            gridView1.Columns[5].Caption = "KALİTE";
            gridView1.Columns[6].Caption = "ÇAP/KALINLIK";
            gridView1.Columns[7].Caption = "EN/ET";
            gridView1.Columns[8].Caption = "LOT NO";
            gridView1.Columns[9].Caption = "MİKTAR";
            gridView1.Columns[10].Caption = "BOY";
            gridView1.Columns[11].Caption = "ADET";

            // Quantity, length and count show without decimals and with digit grouping in the
            // current culture. For example, 1234.6 shows as 1,235 under en-US.
            gridView1.Columns[9].DisplayFormat.FormatType = gridView1.Columns[10].DisplayFormat.FormatType = gridView1.Columns[11].DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            gridView1.Columns[9].DisplayFormat.FormatString = gridView1.Columns[10].DisplayFormat.FormatString = gridView1.Columns[11].DisplayFormat.FormatString = "{0:N0}";

            // Column 12 is hidden, and best-fit runs after all captions are set so widths follow
            // the new caption texts.
            gridView1.Columns[12].Visible = false;
            gridView1.BestFitColumns();
        }

        private void btnKapat_ItemClick(object sender, ItemClickEventArgs e)
        {
            Close();
        }

        private void gridView1_CellValueChanging(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
        {
            // Only edits in column 2 are handled. Other columns are either read-only or hidden.
            if (e.Column == gridView1.Columns[2])
            {
                // CellValueChanging fires while the editor still holds the new value, so the value
                // is written into the focused row here, before focus moves away in the next step.
                gridView1.SetFocusedRowCellValue(e.Column, e.Value);

                // Focus wraps around after an edit. With 5 rows and focus on handle 4, 4 + 1 == 5,
                // so focus goes back to the first row. Otherwise it steps to the next row, letting
                // the user tick rows one after another.
                if (gridView1.FocusedRowHandle + 1 == gridView1.RowCount)
                {
                    gridView1.MoveFirst();
                }
                else
                {
                    gridView1.MoveNext();
                }
            }
        }

        private void btnSecilenleriRafaAktar_ItemClick(object sender, ItemClickEventArgs e)
        {
            // On No nothing is written and the form stays open.
            DialogResult result = MessageBox.Show("Seçilen kayıtlar rafa aktarılacaktır.\nOnaylıyor musunuz?", "KULLANICI BİLGİSİ", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation);

            if (result == DialogResult.Yes)
            {
                // With nothing ticked, no voucher is written, but the form still closes.
                if (ArtikLotlar.Count(x => x.Isaret) > 0)
                {
                    // The order of these two calls matters. StoktanLotEkle overwrites UrunID and
                    // BirimID on the same objects, so the removal must run first to use each
                    // package's original item and unit.
                    StoktanLotDusur(ArtikLotlar.Where(x => x.Isaret).ToList());
                    StoktanLotEkle(ArtikLotlar.Where(x => x.Isaret).ToList());
                }
                Close();
            }
        }

        /// <summary>
        /// Writes one voucher with a header of type 5, numbered by YeniFireFisNo and tied to the
        /// current user's depot. It holds one line per package, and each line has a single lot
        /// entry with the package's lot number, quantity, length and count.
        /// </summary>
        private void StoktanLotDusur(List<clsArtikLotModal> artikLotlar)
        {
            var satirlar = new List<MalSevkiyatYonetimi.clsSiparisSatir>();
            // Line numbers start at 1 and rise by one per package, following list order.
            int i = 1;
            foreach (var item in artikLotlar)
            {
                var seriLotlar = new List<MalSevkiyatYonetimi.clsSeriLot>();
                seriLotlar.Add(new MalSevkiyatYonetimi.clsSeriLot
                {
                    Miktar = item.Miktar,
                    LotNo = item.LotNo,
                    Aciklama = "",
                    ReelBoy = item.Boy,
                    En_Et = 0,
                    CapKalinlik = 0,
                    TahMiktar = item.Miktar,
                    ReelMiktar = item.Miktar,
                    TahBoy = item.Boy,
                    GIRIS_ID = 0,
                    Adet = item.Adet._ToIntegerR()
                });

                satirlar.Add(new MalSevkiyatYonetimi.clsSiparisSatir
                {
                    SIPARIS_SATIR_ID = 0,
                    SIPARIS_BASLIK_ID = 0,
                    ItemID = item.UrunID,
                    BirimID = item.BirimID,
                    Miktar = item.Miktar,
                    Fiyat = 0,
                    Carpan1 = 1,
                    Carpan2 = 1,
                    IndirimCesidi = false,
                    Indirim = 0,
                    KdvOran = 0,
                    SeriLot = true,
                    SeriLotlar = seriLotlar,
                    KonsinyeMiktar = 0,
                    MusteriStokKodu = "",
                    IrsaliyeB_ID = 0,
                    IrsaliyeS_ID = 0,
                    Kategori = "",
                    Kodu = "",
                    SATIR_NO = i++,
                    TeslimTarihi = DateTime.Now,
                    Turu = 5,
                    UreticiKodu = "",
                    visi = true,
                    YuklenenMiktar = 0,
                    ID = 0,
                    KonsinyeB_ID = 0,
                    KonsinyeS_ID = 0,
                    RezervB_ID = 0,
                    RezervS_ID = 0,
                    Aciklamasi = "",
                    Birim = ""
                });
            }


            // One FisEkle call carries every line, so a single voucher covers all ticked packages.
            MalSevkiyatYonetimi.clsStokFisiIslemleri.Instance.FisEkle(new MalSevkiyatYonetimi.clsFisB
            {
                AMBAR_ID1 = clsGenel.User.ambarBilgileri.DEPO_ID,
                ACIKLAMASI = "",
                BELGE_NO = "",
                CARI_ID = 0,
                AMBAR_ID2 = 0,
                EKLEYEN_ID = clsGenel.User.ID,
                EKLEYEN_SAATI = MyTools.Instance.SaatiSayiya(DateTime.Now.Hour, DateTime.Now.Minute, DateTime.Now.Second),
                EKLEYEN_TARIHI = DateTime.Now,
                FaturaID = 0,
                FIRMA_ID1 = 0,
                FIRMA_ID2 = 0,
                FIS_NO = MalSevkiyatYonetimi.clsStokFisiIslemleri.Instance.YeniFireFisNo(),
                ID = 0,
                KurID = 0,
                KurDegeri = 1,
                PROJE_ID = 0,
                RezervTarihi = DateTime.Now,
                SAAT = MyTools.Instance.SaatiSayiya(DateTime.Now.Hour, DateTime.Now.Minute, DateTime.Now.Second),
                SEVKIYAT_ID = 0,
                MUSTERI_SIPARIS_NO = "",
                UretimID = 0,
                TUR = 5,
                TESLIM_TARIHI = DateTime.Now,
                TARIH = DateTime.Now,
                Satirlar = satirlar
            });
        }

        /// <summary>
        /// Re-enters the packages with a Giris-type voucher numbered by YeniDevirFisNo. For each
        /// package a material row is looked up by quality, diameter/thickness, width/wall and
        /// shape. Quality and sizes are passed as parameters, while the shape id is placed into the
        /// SQL text.
        /// </summary>
        private void StoktanLotEkle(List<clsArtikLotModal> artikLotlar)
        {
            var satirlar = new List<MalSevkiyatYonetimi.clsSiparisSatir>();
            int i = 1;
            foreach (var item in artikLotlar)
            {
                // If several rows match, only the first is used. With no match the package comes
                // back under the item and unit the issue voucher took it from.
                var dt = MyConnect.Instance.ExecuteReader(clsGenel.MyConnect,
                     $"select ID, ANABIRIM_ID, SERI_LOT from LANRERO_{clsGenel.User.firmaBilgileri.FirmaKodu}_MALZEME " +
                     $"WHERE KALITE = @KALITE AND TEDARIKCI_ID = 18 AND MENSEI_ID = 19 AND CAP_KALINLIK = @CAP_KALINLIK AND EN_ET = @EN_ET AND SEKIL_ID = {item.SekilId}",
                     CommandType.Text, 60, out MyConnect.Instance.exp,
                     new MyConnect.KomutArgumanlari { Parametre = item.Kalite, ParametreAdi = "@KALITE" },
                     new MyConnect.KomutArgumanlari { Parametre = item.CapKalinlik, ParametreAdi = "@CAP_KALINLIK" },
                     new MyConnect.KomutArgumanlari { Parametre = item.EnEt, ParametreAdi = "@EN_ET" });

                // The model object itself is updated. That means the item and unit also change on
                // the matching entries of ArtikLotlar.
                if (dt.Rows.Count > 0)
                {
                    item.UrunID = dt.Rows[0][0]._ToIntegerR();
                    item.BirimID = dt.Rows[0][1]._ToIntegerR();
                }

                // Unlike the removal voucher, the lot entry here uses a fixed lot-number literal
                // rather than the package's LotNo. Quantity, length and count are copied from the
                // package as before.
                var seriLotlar = new List<MalSevkiyatYonetimi.clsSeriLot>();
                seriLotlar.Add(new MalSevkiyatYonetimi.clsSeriLot
                {
                    Miktar = item.Miktar,
                    LotNo = "1122334455",
                    Aciklama = "",
                    ReelBoy = item.Boy,
                    En_Et = 0,
                    CapKalinlik = 0,
                    TahMiktar = item.Miktar,
                    ReelMiktar = item.Miktar,
                    TahBoy = item.Boy,
                    GIRIS_ID = 0,
                    Adet = item.Adet._ToIntegerR()
                });

                // SeriLot is true when no material row matched. Otherwise it takes the matched
                // row's SERI_LOT flag.
                satirlar.Add(new MalSevkiyatYonetimi.clsSiparisSatir
                {
                    SIPARIS_SATIR_ID = 0,
                    SIPARIS_BASLIK_ID = 0,
                    ItemID = item.UrunID,
                    BirimID = item.BirimID,
                    Miktar = item.Miktar,
                    Fiyat = 0,
                    Carpan1 = 1,
                    Carpan2 = 1,
                    IndirimCesidi = false,
                    Indirim = 0,
                    KdvOran = 0,
                    SeriLot = dt.Rows.Count == 0 || dt.Rows[0][2]._ToBooleanR(),
                    SeriLotlar = seriLotlar,
                    KonsinyeMiktar = 0,
                    MusteriStokKodu = "",
                    IrsaliyeB_ID = 0,
                    IrsaliyeS_ID = 0,
                    Kategori = "",
                    Kodu = "",
                    SATIR_NO = i++,
                    TeslimTarihi = DateTime.Now,
                    Turu = (int)MalSevkiyatYonetimi.FisTipi.Giris,
                    UreticiKodu = "",
                    visi = true,
                    YuklenenMiktar = 0,
                    ID = 0,
                    KonsinyeB_ID = 0,
                    KonsinyeS_ID = 0,
                    RezervB_ID = 0,
                    RezervS_ID = 0,
                    Aciklamasi = "",
                    Birim = ""
                });
            }


            // As in StoktanLotDusur, all lines go into one voucher in the user's depot. Here the
            // number comes from YeniDevirFisNo and both TUR and the line type are Giris.
            MalSevkiyatYonetimi.clsStokFisiIslemleri.Instance.FisEkle(new MalSevkiyatYonetimi.clsFisB
            {
                AMBAR_ID1 = clsGenel.User.ambarBilgileri.DEPO_ID,
                ACIKLAMASI = "",
                BELGE_NO = "",
                CARI_ID = 0,
                AMBAR_ID2 = 0,
                EKLEYEN_ID = clsGenel.User.ID,
                EKLEYEN_SAATI = MyTools.Instance.SaatiSayiya(DateTime.Now.Hour, DateTime.Now.Minute, DateTime.Now.Second),
                EKLEYEN_TARIHI = DateTime.Now,
                FaturaID = 0,
                FIRMA_ID1 = 0,
                FIRMA_ID2 = 0,
                FIS_NO = MalSevkiyatYonetimi.clsStokFisiIslemleri.Instance.YeniDevirFisNo(),
                ID = 0,
                KurID = 0,
                KurDegeri = 1,
                PROJE_ID = 0,
                RezervTarihi = DateTime.Now,
                SAAT = MyTools.Instance.SaatiSayiya(DateTime.Now.Hour, DateTime.Now.Minute, DateTime.Now.Second),
                SEVKIYAT_ID = 0,
                MUSTERI_SIPARIS_NO = "",
                UretimID = 0,
                TUR = (int)MalSevkiyatYonetimi.FisTipi.Giris,
                TESLIM_TARIHI = DateTime.Now,
                TARIH = DateTime.Now,
                Satirlar = satirlar
            });
        }
    }
}
