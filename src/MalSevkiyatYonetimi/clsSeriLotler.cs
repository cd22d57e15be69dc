/*
 * Models a document header (clsFisB) with its lines (clsSiparisSatir) and each line's serial/lot
 * entries (clsSeriLot), plus computed totals. Amounts build upward: each line's Hesap applies its
 * discount, and Toplam sums Hesap over lines with visi set. KdvToplam adds each visible line's
 * tax, and Net adds GenelToplam and KdvToplam. Integer time fields become display strings through
 * MyTools.Instance.SayiyiSaate. No list is created here, so Satirlar and SeriLotlar must be
 * assigned before any total or count is read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using MyLibrary;

namespace VALSAVIO.MalSevkiyatYonetimi
{
    public class clsFisB
    {
        public int ID { get; set; }
        public int CARI_ID { get; set; }
        public int SEVKIYAT_ID { get; set; }
        public string FIS_NO { get; set; }
        public string BELGE_NO { get; set; }
        public string ACIKLAMASI { get; set; }
        public DateTime TARIH { get; set; }
        public int SAAT { get; set; }
        /// <summary>
        /// Read-only display form of SAAT; the underscore-suffixed properties below follow the same
        /// pattern for their own time fields.
        /// </summary>
        public string SAAT_
        {
            get
            {
                return MyTools.Instance.SayiyiSaate(this.SAAT);
            }
        }
        public int FIRMA_ID1 { get; set; }
        public int FIRMA_ID2 { get; set; }
        public int AMBAR_ID1 { get; set; }
        public int AMBAR_ID2 { get; set; }
        public int TUR { get; set; }
        public string MUSTERI_SIPARIS_NO { get; set; }
        public DateTime TESLIM_TARIHI { get; set; }
        public int EKLEYEN_ID { get; set; }
        public DateTime EKLEYEN_TARIHI { get; set; }
        public int EKLEYEN_SAATI { get; set; }
        public string EKLEYEN_SAATI_
        {
            get
            {
                return MyTools.Instance.SayiyiSaate(this.EKLEYEN_SAATI);
            }
        }
        public int GUNCELLEYEN_ID { get; set; }
        public DateTime GUNCELLEME_TARIHI { get; set; }
        public int GUNCELLEME_SAATI { get; set; }
        public string GUNCELLEME_SAATI_
        {
            get
            {
                return MyTools.Instance.SayiyiSaate(this.GUNCELLEME_SAATI);
            }
        }
        public int IPTAL_EDEN { get; set; }
        public DateTime IPTAL_TARIHI { get; set; }
        public int IPTAL_SAATI { get; set; }
        public string IPTAL_SAATI_
        {
            get
            {
                return MyTools.Instance.SayiyiSaate(this.IPTAL_SAATI);
            }
        }
        public string IPTAL_NEDENI { get; set; }
        public int SILEN_KULLANICI { get; set; }
        public DateTime SILME_TARIHI { get; set; }
        public int SILME_SAATI { get; set; }
        public string SILME_SAATI_
        {
            get
            {
                return MyTools.Instance.SayiyiSaate(this.SILME_SAATI);
            }
        }
        public string SILME_NEDENI { get; set; }
        public double Toplam
        {
            get
            {
                // Lines with visi false are left out. A null Satirlar makes this LINQ query throw
                // ArgumentNullException, and so does every total built on it.
                return (from x in this.Satirlar where x.visi select x).Sum((clsSiparisSatir x) => x.Hesap);
            }
        }
        public double EkstralarToplam
        {
            get
            {
                // Fixed at zero, so GenelToplam equals Toplam and the extras share in KdvToplam
                // adds nothing.
                return 0.0;
            }
        }
        public double GenelToplam
        {
            get
            {
                return this.Toplam + this.EkstralarToplam;
            }
        }
        /// <summary>
        /// Spreads the extras over lines in proportion to Hesap / Toplam, then applies each line's
        /// rate. The Toplam &gt; 0 check avoids dividing by zero and yields 0 for zero or negative
        /// totals. As in Toplam, only lines with visi set count. Example: Hesap 200 at 18 gives 36.
        /// </summary>
        public double KdvToplam
        {
            get
            {
                double num = 0.0;
                if (this.Toplam > 0.0)
                {
                    foreach (clsSiparisSatir current in from x in this.Satirlar where x.visi select x)
                    {
                        num += (current.Hesap + current.Hesap * this.EkstralarToplam / this.Toplam) * current.KdvOran / 100.0;
                    }
                }
                return num;
            }
        }
        public double Net
        {
            get
            {
                // Example: visible lines with Hesap 200 at rate 18 and Hesap 100 at rate 8 give
                // GenelToplam 300, KdvToplam 36 + 8 = 44 and Net 344.
                return this.GenelToplam + this.KdvToplam;
            }
        }
        public int UretimID { get; set; }
        public int PROJE_ID { get; set; }
        public DateTime RezervTarihi { get; set; }
        public int FaturaID { get; set; }
        public int KurID { get; set; }
        public double KurDegeri { get; set; }
        public List<clsSiparisSatir> Satirlar { get; set; }

    }

    public class clsSiparisSatir
    {
        public int ID { get; set; }
        public int SIPARIS_SATIR_ID { get; set; }
        public int ItemID { get; set; }
        public int BirimID { get; set; }
        public double YuklenenMiktar { get; set; }
        public string Kategori { get; set; }
        public string Kodu { get; set; }
        public string Aciklamasi { get; set; }
        public double Miktar { get; set; }
        public string Birim { get; set; }
        public double Fiyat { get; set; }
        public bool IndirimCesidi { get; set; }
        public double Indirim { get; set; }
        public double KdvOran { get; set; }
        /// <summary>
        /// Tax and gross use the discounted Hesap, not Miktar times Fiyat. For Hesap 180 at rate
        /// 18, KdvTutar is 32.4 and Tutar is 212.4.
        /// </summary>
        public double KdvTutar { get { return this.Hesap * this.KdvOran / 100; } }
        public double Tutar { get { return this.Hesap * (this.KdvOran + 100) / 100; } }
        public string MusteriStokKodu { get; set; }
        public DateTime TeslimTarihi { get; set; }
        public bool visi { get; set; }
        /// <summary>
        /// Empty for lines with no ItemID. Otherwise the label depends only on visi, the same flag
        /// that decides whether the line counts in the header totals.
        /// </summary>
        public string Islem
        {
            get
            {
                if (this.ItemID != 0)
                {
                    if (!this.visi)
                        return "Silinecek";
                    else
                        return "Kaydedilecek.";
                }
                else
                    return "";
            }
        }
        /// <summary>
        /// IndirimCesidi true treats Indirim as a percentage, and false treats it as a fixed
        /// amount. Example: Miktar 10 and Fiyat 20 give 200, and Indirim 10 yields 180 as a
        /// percentage or 190 as an amount. A discount larger than the gross gives a negative
        /// result.
        /// </summary>
        public double Hesap
        {
            get
            {
                double toplam = 0;
                if (IndirimCesidi == true)
                    toplam = (Miktar * MyExtension._ToDoubleR(Fiyat)) - (Miktar * MyExtension._ToDoubleR(Fiyat) * MyExtension._ToDoubleR(Indirim) / 100);
                else
                    toplam = (Miktar * MyExtension._ToDoubleR(Fiyat)) - MyExtension._ToDoubleR(Indirim);
                return toplam;
            }
        }
        public string UreticiKodu { get; set; }
        public bool SeriLot { get; set; }
        public string SL
        {
            get
            {
                return SeriLot == true ? "SL" : "";
            }
        }
        public int SATIR_NO { get; set; }
        public int KonsinyeB_ID { get; set; }
        public int KonsinyeS_ID { get; set; }
        public double KonsinyeMiktar { get; set; }
        public int SIPARIS_BASLIK_ID { get; set; }
        public int IrsaliyeB_ID { get; set; }
        public int IrsaliyeS_ID { get; set; }
        public int RezervB_ID { get; set; }
        public int RezervS_ID { get; set; }
        public int Turu { get; set; }
        public double Carpan1 { get; set; }
        public double Carpan2 { get; set; }
        /// <summary>
        /// Both read SeriLotlar directly, so they throw on a null list. ToplamUzunluk sums ReelBoy,
        /// not TahBoy.
        /// </summary>
        public int LotAdedi { get { return SeriLotlar.Count; } }
        public double ToplamUzunluk { get { return SeriLotlar.Sum(x => x.ReelBoy); } }
        public string GUI_ID { get; set; }
        public List<clsSeriLot> SeriLotlar { get; set; }
    }

    /// <summary>
    /// One serial/lot entry under a line; its ReelBoy feeds the line's ToplamUzunluk.
    /// </summary>
    public class clsSeriLot
    {
        public int ID { get; set; }
        public int GIRIS_ID { get; set; }
        public string LotNo { get; set; }
        public string Aciklama { get; set; }
        public double Miktar { get; set; }
        public bool Durum { get; set; }
        public string Birim { get; set; }
        public string FisNo { get; set; }
        public DateTime Tarih { get; set; }
        public double YuklenecekMiktar { get; set; }
        public double CapKalinlik { get; set; }
        public int En_Et { get; set; }
        public double ReelBoy { get; set; }
        public double TahMiktar { get; set; }
        public double ReelMiktar { get; set; }
        public double TahBoy { get; set; }
        public int Adet { get; set; }
    }

    
}
