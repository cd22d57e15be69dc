/*
 * Plain data holders for a header, its lines and each line's lot entries: clsFisB keeps
 * clsSiparisSatirs objects in Satirlar, and each line keeps clsSeriLot objects in SeriLotlar.
 * Money totals are not stored but recomputed on every read. Each line prices itself through Hesap,
 * and the header sums Hesap over the lines whose visi is true to get Toplam, then adds per-line
 * tax for Net. The int time fields have string twins ending in an underscore that pass the int
 * through MyLibrary.MyTools.Instance.SayiyiSaate. Satirlar and SeriLotlar must be assigned before
 * any total or lot figure is read, since LINQ over a null list throws ArgumentNullException.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace VALSAVIO.Rezerv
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
        /// Read-only companion of SAAT, computed from the current SAAT value on each read; the
        /// other underscore-suffixed time properties below follow the same pattern.
        /// </summary>
        public string SAAT_
        {
            get
            {
                return MyLibrary.MyTools.Instance.SayiyiSaate(SAAT);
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
                return MyLibrary.MyTools.Instance.SayiyiSaate(EKLEYEN_SAATI);
            }
        }
        public int GUNCELLEYEN_ID { get; set; }
        public DateTime GUNCELLEME_TARIHI { get; set; }
        public int GUNCELLEME_SAATI { get; set; }
        public string GUNCELLEME_SAATI_
        {
            get
            {
                return MyLibrary.MyTools.Instance.SayiyiSaate(GUNCELLEME_SAATI);
            }
        }
        public int IPTAL_EDEN { get; set; }
        public DateTime IPTAL_TARIHI { get; set; }
        public int IPTAL_SAATI { get; set; }
        public string IPTAL_SAATI_
        {
            get
            {
                return MyLibrary.MyTools.Instance.SayiyiSaate(IPTAL_SAATI);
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
                return MyLibrary.MyTools.Instance.SayiyiSaate(SILME_SAATI);
            }
        }
        public string SILME_NEDENI { get; set; }
        /// <summary>
        /// Sum of Hesap over lines with visi true; lines with visi false are left out of every
        /// total. Example: visible lines of 40 and 60 plus a hidden line of 100 give 100. An empty
        /// Satirlar gives 0.
        /// </summary>
        public double Toplam
        {
            get
            {
                return Satirlar.Where(x => x.visi == true).Sum(x => x.Hesap);
            }
        }
        /// <summary>
        /// Same value as Toplam; Net is built on this property.
        /// </summary>
        public double GenelToplam
        {
            get
            {
                return Toplam;
            }
        }
        public double KdvToplam
        {
            get
            {
                double KDV = 0;
                // When Toplam is zero or negative the tax total is 0.
                if (Toplam > 0)
                {
                    // As Toplam, this counts only the lines with visi true.
                    foreach (var item in Satirlar.Where(x => x.visi == true))
                    {
                        // Each line is taxed on its Hesap. Example: Hesap 100, KdvOran 18 gives
                        // 100 * 18 / 100 = 18.
                        KDV += (item.Hesap * item.KdvOran) / 100;
                    }
                }

                return KDV;
            }
        }
        /// <summary>
        /// Toplam plus the summed line tax. Example: one visible line with Hesap 100 and KdvOran 18
        /// gives 100 + 18 = 118, which matches that line's Tutar; for a Toplam of 0 or less, Net
        /// equals Toplam.
        /// </summary>
        public double Net
        {
            get
            {
                return GenelToplam + KdvToplam;
            }
        }

        public int UretimID { get; set; }
        public int PROJE_ID { get; set; }
        public DateTime RezervTarihi { get; set; }
        public int FaturaID { get; set; }

        public int KurID { get; set; }

        public double KurDegeri { get; set; }

        /// <summary>
        /// Lines are filtered by visi, not removed, so a line with visi false stays in the list but
        /// drops out of the totals.
        /// </summary>
        public List<clsSiparisSatirs> Satirlar { get; set; }
    }

    public class clsSiparisSatirs
    {
        public int ID { get; set; }
        public int SIPARIS_SATIR_ID { get; set; }
        public int ItemID { get; set; }
        public int BirimID { get; set; }

        public double YuklenenMiktar { get; set; }
        public string Kalite { get; set; }
        public string Kodu { get; set; }
        public string Aciklamasi { get; set; }
        public double Miktar { get; set; }
        public string Birim { get; set; }
        public double Fiyat { get; set; }
        public bool IndirimCesidi { get; set; }
        public double Indirim { get; set; }
        public double KdvOran { get; set; }
        /// <summary>
        /// Tax is taken on the discounted Hesap, not on Miktar * Fiyat. Example: Hesap 40 at
        /// KdvOran 18 gives 7.2.
        /// </summary>
        public double KdvTutar
        {
            get
            {
                return (Hesap * KdvOran) / 100;
            }
        } 
        public string MusteriStokKodu { get; set; }

        public DateTime TeslimTarihi { get; set; }

        /// <summary>
        /// Discounted amount plus its tax, equal to Hesap + KdvTutar. Example: Hesap 40 at KdvOran
        /// 18 gives 40 * 118 / 100 = 47.2.
        /// </summary>
        public double Tutar
        {
            get
            {
                return (Hesap * (KdvOran + 100 )) / 100;
            }

        }

        public bool visi { get; set; }
        /// <summary>
        /// Empty when ItemID is 0, whatever visi is; otherwise one string for visi false and
        /// another for visi true.
        /// </summary>
        public string Islem
        {
            get
            {

                if (ItemID != 0)
                {
                    if (!visi)
                    {
                        return "Silinecek";
                    }
                    else
                    {
                        return "Kaydedilecek.";
                    }
                }
                else
                {
                    return "";
                }

            }
        }
        /// <summary>
        /// Line amount after discount. IndirimCesidi true treats Indirim as a percentage of Miktar
        /// * Fiyat; false takes it off as a fixed amount. Example: Miktar 10, Fiyat 5, Indirim 20
        /// gives 50 - 10 = 40 when true and 50 - 20 = 30 when false. No floor is applied, so a
        /// large Indirim gives a negative amount.
        /// </summary>
        public double Hesap
        {
            get
            {
                double a = 0;
                if (IndirimCesidi)
                {
                    a = (Miktar * Fiyat) - ((Miktar * Fiyat * Indirim) / 100);
                }
                else
                {
                    a = (Miktar * Fiyat) - Indirim;
                }
                return a;
            }
        }

        public string UreticiKodu { get; set; }


        public bool SeriLot { get; set; }
        /// <summary>
        /// "SL" when SeriLot is true, otherwise an empty string.
        /// </summary>
        public string SL
        {
            get
            {
                if (SeriLot)
                {
                    return "SL";
                }
                else
                {
                    return "";
                }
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
        /// Number of lot entries, counted on each read.
        /// </summary>
        public int LotAdedi { get { return SeriLotlar.Count(); } }

        /// <summary>
        /// Sum of Boy over the lot entries, 0 for an empty list. Example: lots with Boy 2.5 and 4
        /// give 6.5.
        /// </summary>
        public double ToplamUzunluk { get { return SeriLotlar.Sum(x => x.Boy); } }


        #region Kalite Özelliği
        public string Tedarikci { get; set; }
        public string Mensei { get; set; }
        public string Sekil { get; set; }
        public string Yuzey { get; set; }
        public double EnEt { get; set; }
        public double CapKalinlik { get; set; }

        public string Guid_ { get; set; }


        #endregion

        public bool ONAY { get; set; }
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

        public double Boy { get; set; }

        public double CikilacakBoy { get; set; }

        public int ADET { get; set; }

        public bool ONAY { get; set; }
    }
}
