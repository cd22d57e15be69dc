/*
 * Holds one order line waiting for kiosk assignment, as a plain data carrier with settable
 * properties and no logic of its own.
 */
namespace VALSAVIO.Model
{
    /// <summary>
    /// Bir kioska atanmayı bekleyen sipariş satırı (clsIslemler.AtamaBekleyenKayitlar).
    /// </summary>
    public class AtamaBekleyenler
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
        /// <summary>
        /// Boy is an int here, whereas HazirdaBekleyenler keeps Boy as a decimal.
        /// </summary>
        public int Boy { get; set; }
        public string Musteri { get; set; }
    }
}
