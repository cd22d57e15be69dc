/*
 * Carries one ready piece and computes its amounts on every read from Kilo, BirimFiyat, Indirim,
 * IndirimTuru and KdvOran. Nothing is cached, so a change to any of them shows at once in Hesap,
 * KdvTutar and Tutar.
 */
namespace VALSAVIO.Model
{
    /// <summary>
    /// Kioskta kesilip sevke hazır bekleyen parça (KIOKS_HAFIZA satırı, clsIslemler.HazirKayitlar).
    /// Tutarlar MalSevkiyatYonetimi.clsSiparisSatir gibi hesaplanır; miktar Kilo'dur.
    /// </summary>
    public class HazirdaBekleyenler
    {
        public int SiparisID { get; set; }
        public int SatirID { get; set; }
        public int HafizaID { get; set; }
        public string SiparisNo { get; set; }
        public string Musteri { get; set; }
        public string Kalite { get; set; }
        public string Tedarikci { get; set; }
        public string Mense { get; set; }
        public string Sekil { get; set; }
        public string Yuzey { get; set; }
        /// <summary>
        /// EnEt and CapKalinlik are double here but decimal in AtamaBekleyenler and Islemdekiler.
        /// </summary>
        public double EnEt { get; set; }
        public double CapKalinlik { get; set; }
        public decimal Boy { get; set; }
        public decimal Kilo { get; set; }
        public int Adet { get; set; }
        public int UrunID { get; set; }
        public int BirimID { get; set; }
        public decimal BirimFiyat { get; set; }
        /// <summary>true: Indirim yüzde; false: tutar.</summary>
        public bool IndirimTuru { get; set; }
        public decimal Indirim { get; set; }
        public decimal KdvOran { get; set; }
        public string MusteriStokKodu { get; set; }
        public bool Lot { get; set; }
        public string LotNo { get; set; }
        public string Gui { get; set; }

        /// <summary>
        /// İndirimli tutar: Kilo 10, BirimFiyat 5, Indirim 10 yüzde ise 45, tutar ise 40.
        /// </summary>
        public decimal Hesap
        {
            get
            {
                // A percent discount scales with the gross amount, while an amount discount is
                // subtracted once whatever Kilo is.
                if (IndirimTuru)
                    return Kilo * BirimFiyat - Kilo * BirimFiyat * Indirim / 100;
                else
                    return Kilo * BirimFiyat - Indirim;
            }
        }
        /// <summary>
        /// VAT is taken on the discounted Hesap: Hesap 45 with KdvOran 18 gives 8.1.
        /// </summary>
        public decimal KdvTutar { get { return Hesap * KdvOran / 100; } }
        /// <summary>
        /// Tutar equals Hesap plus KdvTutar: 45 * 118 / 100 = 53.1.
        /// </summary>
        public decimal Tutar { get { return Hesap * (KdvOran + 100) / 100; } }
    }
}
