/*
 * The pricing matches clsFisB and clsSiparisSatirs: clsSiparis holds clsSiparisSatir lines in
 * Satirlar, and each line holds clsLot_ entries in REFERANS_LOTLARI. Totals are computed on each
 * read from the lines whose visi is true. Hesap is calculated per line and summed into Toplam, and
 * per-line tax is added for Net. Several header fields have internal setters, so only code in the
 * same assembly can fill them, while any caller can read them.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace VALSAVIO.Rezerv
{
    public class clsSiparis
    {
        public int ID { get; set; }
        public int CariID { get; set; }
        public int SevkiyatID { get; set; }
        public String FisKodu { get; set; }
        public String BelgeNo { get; set; }
        public String Aciklamasi { get; set; }
        public DateTime Tarih { get; set; }
        public int Saat { get; set; }
        public int GecerlilikSuresi { get; set; }
        public int AmbarID { get; set; }
        public int Tur { get; set; }
        public String MusteriSiparisNo { get; set; }
        public DateTime TeslimTarihi { get; set; }

        public int EkleyenID { get; set; }
        public DateTime EkleyenTarih { get; set; }
        public int EklenmeSaati { get; set; }

        public int GuncelleyenID { get; set; }
        public DateTime GuncellenenTarih { get; set; }
        public int Mail_Status { get; set; }
        public int GuncellenenSaati { get; set; }

        /// <summary>
        /// Sum of Hesap over lines with visi true, or 0 for an empty list. Satirlar must be
        /// non-null, or the LINQ call throws ArgumentNullException.
        /// </summary>
        public double Toplam
        {
            get
            {
                return Satirlar.Where(x => x.visi == true).Sum(x => x.Hesap);
            }
        }
        public double GenelToplam
        {
            get
            {
                return Toplam;
            }
        }
        /// <summary>
        /// Tax is counted only when Toplam is positive, and then as the sum of Hesap * KdvOran /
        /// 100 over visible lines. Example: lines of 100 at 18 and 50 at 8 give 18 + 4 = 22. A
        /// Toplam of 0 or less gives 0 whatever the rates.
        /// </summary>
        public double KdvToplam
        {
            get
            {
                double KDV = 0;
                if (Toplam > 0)
                {
                    // ToList materializes the filtered lines first; the sum is the same as
                    // iterating the query directly.
                    foreach (clsSiparisSatir item in Satirlar.Where(x => x.visi == true).ToList())
                    {
                        KDV += (item.Hesap * item.KdvOran) / 100;
                    }
                }

                return KDV;
            }
        }
        /// <summary>
        /// Toplam plus KdvToplam. With the example above this is 150 + 22 = 172, equal to the sum
        /// of the visible lines' Tutar.
        /// </summary>
        public double Net
        {
            get
            {
                return GenelToplam + KdvToplam;
            }
        }

        public int projeID { get; set; }
        public List<clsSiparisSatir> Satirlar { get; set; }


        #region SeriLot İÇİN GEREKLİ
        /// <summary>
        /// Settable only from inside this assembly, like the other internal-setter fields in this
        /// region.
        /// </summary>
        public string Mail1 { get; internal set; }
        public string Mail2 { get; internal set; }
        public bool Mail1Chk { get; internal set; }
        public bool Mail2Chk { get; internal set; }

        public string Yetkili2 { get; internal set; }
        public string Yetkili1 { get; internal set; }

        public string Telefon { get; internal set; }

        public string Kur { get; internal set; }
        public double KurOran { get; internal set; }
        public int PesinatOrani { get; internal set; }
        public double PesinatTutari { get; internal set; }
        public DateTime PesinatTarihi { get; internal set; }
        public int BakiyeOdemesi { get; internal set; }
        public string MiktarToleransi { get; internal set; }
        public int TeslimSekli { get; internal set; }
        public string PersonelMesaji { get; internal set; }


        public int IptalEden { get; set; }
        public DateTime IptalTarihi { get; set; }
        public int IptalSaati { get; set; }
        public string IptalNedeni { get; set; }

        public int Silen { get; set; }
        public DateTime SilmeTarihi { get; set; }
        public int SilmeSaati { get; set; }
        public string SilmeNedeni { get; set; }

        public int UltrasonId { get; set; }
        public int SATICI_ID { get; internal set; }
        public int AMBAR_2 { get; set; }

        #endregion
    }

    public class clsSiparisSatir
    {
        public int ID { get; set; }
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
        /// Tax on the discounted Hesap: Hesap 40 at KdvOran 18 gives 7.2.
        /// </summary>
        public double KdvTutar
        {
            get
            {
                return (Hesap * KdvOran) / 100;
            }
        }
        /// <summary>
        /// Hesap grossed up by its rate, equal to Hesap + KdvTutar; Hesap 40 at 18 gives 47.2.
        /// </summary>
        public double Tutar
        {
            get
            {
                return (Hesap * (KdvOran + 100)) / 100;
            }

        }

        public string MusteriStokKodu { get; set; }

        public DateTime TeslimTarihi { get; set; }

        public bool visi { get; set; }
        /// <summary>
        /// Empty when ItemID is 0; otherwise the string depends only on visi, one for false and
        /// another for true.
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
        /// Discounted line amount. IndirimCesidi true takes Indirim as a percent of Miktar * Fiyat;
        /// false takes it off as a flat amount. Example: Miktar 2, Fiyat 30, Indirim 10 gives 60 -
        /// 6 = 54 as a percent and 60 - 10 = 50 flat.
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

        public string Ozellik { get; set; }

        public int SatirNo { get; set; }

        public bool Arizalimi { get; set; }

        /// <summary>
        /// "EVET" when Arizalimi is true, "HAYIR" when false.
        /// </summary>
        public string ArizaliMi
        {
            get
            {
                if (Arizalimi)
                {
                    return "EVET";
                }
                else
                {
                    return "HAYIR";
                }
            }
        }

        #region Kalite Özelliği
        public string Tedarikci { get; set; }
        public string Mensei { get; set; }
        public string Sekil { get; set; }
        public string Yuzey { get; set; }
        public double EnEt { get; set; }
        public double CapKalinlik { get; set; }
        public double CikisAdet { get; set; }
        public double SatirKuru { get; set; }
        public int CikilacakLotAdedi { get; set; }

        public string Gui { get; set; }
        #endregion

        #region SeriLot İÇİN GEREKLİ
        public bool SeriLot { get; set; }
        public int adetHafiza { get; set; }
        public string IlaveNot { get; set; }
        public bool TamBoy { get; set; }
        public List<clsLot_> REFERANS_LOTLARI { get; set; }
        public string BOYMUKESIMMI { get; set; }
        public string MUSTERIDEISLEMGORDUMU { get; set; }
        public string NAKLIYEODENDIMI { get; set; }
        #endregion
    }

    public class clsLot_
    {
        public int ID { get; set; }
        public string LotNo { get; set; }
        public double LotBoy { get; set; }
        public double LotKilo { get; set; }
        public double CikilacakBoy { get; set; }
        public double CikilacakKilo { get; set; }
        public int Adet { get; set; }
        public bool Sec { get; set; }
        public string Gui { get; set; }
        public bool TAMBOY { get; set; }
    }
}
