namespace VALSAVIO
{
    /// <summary>
    /// Arta kalan lot paketi: iki frmArtikLotPaketleri formunun gridindeki bir satır.
    /// Formlar sütunlara sırayla eriştiği için özelliklerin sırası önemlidir (0 UrunID ... 12 SekilId).
    /// </summary>
    public class clsArtikLotModal
    {
        public int UrunID { get; set; }
        public int BirimID { get; set; }
        public bool Isaret { get; set; }
        public string Sekil { get; set; }
        public string Yuzey { get; set; }
        public string Kalite { get; set; }
        public double CapKalinlik { get; set; }
        public double EnEt { get; set; }
        public string LotNo { get; set; }
        public double Miktar { get; set; }
        public double Boy { get; set; }
        public double Adet { get; set; }
        public int SekilId { get; set; }
    }
}
