/*
 * Models a document header (clsFisB) with its rows (clsSiparisSatir), and gives each row its own
 * lot entries (clsSeriLot). Most members are plain stored values. The computed ones build upward:
 * each row works out its net amount in Hesap, and the header adds up the Hesap of rows whose visi
 * is true and then adds VAT to get Net. Integer time fields get a text twin that is computed on
 * each read through MyTools.Instance.SayiyiSaate. Satirlar and SeriLotlar are enumerated directly,
 * so they must be assigned before any total is read; a null list makes the LINQ calls throw
 * ArgumentNullException.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using MyLibrary;

namespace VALSAVIO.IadeYonetim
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
        /// Nothing stores this text; it is rebuilt from SAAT on every read, and the other
        /// properties ending in an underscore work the same way for their own time field.
        /// </summary>
        public string SAAT_ { get { return MyTools.Instance.SayiyiSaate(SAAT); } }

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
        public string EKLEYEN_SAATI_ { get { return MyTools.Instance.SayiyiSaate(EKLEYEN_SAATI); } }

        public int GUNCELLEYEN_ID { get; set; }
        public DateTime GUNCELLEME_TARIHI { get; set; }
        public int GUNCELLEME_SAATI { get; set; }
        public string GUNCELLEME_SAATI_ { get { return MyTools.Instance.SayiyiSaate(GUNCELLEME_SAATI); } }


        public int IPTAL_EDEN { get; set; }
        public DateTime IPTAL_TARIHI { get; set; }
        public int IPTAL_SAATI { get; set; }
        public string IPTAL_SAATI_ { get { return MyTools.Instance.SayiyiSaate(IPTAL_SAATI); } }
        public string IPTAL_NEDENI { get; set; }


        public int SILEN_KULLANICI { get; set; }
        public DateTime SILME_TARIHI { get; set; }
        public int SILME_SAATI { get; set; }
        public string SILME_SAATI_ { get { return MyTools.Instance.SayiyiSaate(SILME_SAATI); } }

        public string SILME_NEDENI { get; set; }

        //Dinamik
        public double Toplam { get { return Satirlar.Where(x => x.visi).Sum(x => x.Hesap); } }
        public double EkstralarToplam { get { return 0; } }
        /// <summary>
        /// Adds nothing beyond Toplam today, so a header whose rows have Hesap 100 and 50 (both
        /// visi true) gives GenelToplam 150.
        /// </summary>
        public double GenelToplam { get { return Toplam + EkstralarToplam; } }
        /// <summary>
        /// Returns the VAT of the visible rows, each row adding its Hesap * KdvOran / 100; for
        /// example, Hesap 100 at 18 and Hesap 50 at 8 give 18 + 4 = 22.
        /// </summary>
        public double KdvToplam
        {
            get
            {
                var n = 0.0;
                // When Toplam is 0 or negative, no row is summed and the result is 0, which also
                // keeps the division by Toplam below from running on zero.
                if (Toplam > 0)
                {
                    foreach (var item in Satirlar.Where(x => x.visi))
                    {
                        // Spreads EkstralarToplam over the rows in proportion to each row's Hesap.
                        // That share is always 0 because EkstralarToplam returns 0. As in Toplam,
                        // rows whose visi is false are left out.
                        n += (item.Hesap + item.Hesap * EkstralarToplam / Toplam) * item.KdvOran / 100;
                    }
                }

                return n;
            }
        }
        /// <summary>
        /// With the example above, Net is 150 + 22 = 172.
        /// </summary>
        public double Net { get { return GenelToplam + KdvToplam; } }
        public int UretimID { get; set; }

        public int PROJE_ID { get; set; }

        public DateTime RezervTarihi { get; set; }

        public int FaturaID { get; set; }

        public int KurID { get; set; }
        public double KurDegeri { get; set; }

        /// <summary>
        /// Must not be null when Toplam, KdvToplam or Net is read.
        /// </summary>
        public List<clsSiparisSatir> Satirlar { get; set; }
    }

    /// <summary>
    /// One line of the document, with quantity, price, discount and VAT, plus material attributes
    /// and the row's lot entries.
    /// </summary>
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
        /// Both values start from the discounted Hesap: Hesap 100 with KdvOran 18 gives KdvTutar 18
        /// and Tutar 118.
        /// </summary>
        public double KdvTutar { get { return Hesap * KdvOran / 100; } }
        public double Tutar { get { return Hesap * (KdvOran + 100) / 100; } }

        public string MusteriStokKodu { get; set; }
        public DateTime TeslimTarihi { get; set; }
        /// <summary>
        /// When false, the row is left out of the header totals, and Islem reports it for deletion.
        /// </summary>
        public bool visi { get; set; }

        //Dinami
        public string Islem
        {
            get
            {
                // A row with ItemID 0 gets empty text whatever visi is.
                if (ItemID != 0)
                {
                    if (!visi)
                        return "Silinecek";
                    else
                        return "Kaydedilecek.";
                }
                else
                {
                    return "";
                }
            }
        }
        /// <summary>
        /// IndirimCesidi chooses how Indirim is read: true makes it a percent of Miktar * Fiyat,
        /// false makes it a fixed amount; Miktar 10 and Fiyat 5 with Indirim 10 give 45 as a
        /// percent and 40 as an amount.
        /// </summary>
        public double Hesap { get { var n = 0.0; if (IndirimCesidi) { n = Miktar * Fiyat - ((Miktar * Fiyat) * Indirim / 100); } else { n = (Miktar * Fiyat) - Indirim; } return n; } }


        public string UreticiKodu { get; set; }
        public bool SeriLot { get; set; }
        /// <summary>
        /// Returns "SL" only when SeriLot is true, otherwise empty text.
        /// </summary>
        public string SL { get { if (SeriLot) { return "SL"; } else { return ""; } } }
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

        //Dinamik
        public int LotAdedi { get { return SeriLotlar.Count; } }
        /// <summary>
        /// Adds up ReelBoy over all entries in SeriLotlar, while LotAdedi counts them; both throw
        /// if SeriLotlar is null.
        /// </summary>
        public double ToplamUzunluk { get { return SeriLotlar.Sum(x => x.ReelBoy); } }
        public string Tedarikci { get; set; }
        public string Mensei { get; set; }
        public string Sekil { get; set; }
        public string Yuzey { get; set; }
        public double EnEt { get; set; }
        public double CapKalinlik { get; set; }
        public string Kalite { get; set; }
        public string Guid_ { get; set; }
        public List<clsSeriLot> SeriLotlar { get; set; }
    }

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

        public int Cap_Kalinlik { get; set; }
        public int En_Et { get; set; }

        /// <summary>
        /// This is the value that clsSiparisSatir.ToplamUzunluk sums for its row.
        /// </summary>
        public double ReelBoy { get; set; }
        public double TahMiktar { get; set; }
        public double ReelMiktar { get; set; }
        public double TahBoy { get; set; }
    }
}
