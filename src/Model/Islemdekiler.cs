/*
 * Holds one order line already being worked at a kiosk: the same order fields as AtamaBekleyenler
 * plus IslemDurumu, IslemeAlan and HazirOlanKilo, with no logic of its own.
 */
namespace VALSAVIO.Model
{
    /// <summary>
    /// Kioskta işlemde olan sipariş satırı (clsIslemler.AtananKayitlar).
    /// </summary>
    public class Islemdekiler
    {
        public int BaslikID { get; set; }
        public int SatirID { get; set; }
        public string SiparisNo { get; set; }
        public string Kalite { get; set; }
        public string Tedarikci { get; set; }
        public string Mense { get; set; }
        public string Sekil { get; set; }
        public string Yuzey { get; set; }
        public decimal EnEt { get; set; }
        public decimal CapKalinlik { get; set; }
        public decimal Miktar { get; set; }
        public int Boy { get; set; }
        public string IslemDurumu { get; set; }
        public string IslemeAlan { get; set; }
        /// <summary>
        /// HazirOlanKilo has the same decimal type as Miktar, so the two compare without
        /// conversion.
        /// </summary>
        public decimal HazirOlanKilo { get; set; }
        public string Musteri { get; set; }
    }
}
