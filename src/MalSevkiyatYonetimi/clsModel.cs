/*
 * Plain data holders for shipment planning. clsModel describes one product with its dimensions,
 * weight and planned lengths, and its DETAYLAR list carries the clsLot entries for it. DETAYLAR
 * starts null, so callers must assign a list before adding lots.
 */
using System.Collections.Generic;
using MyLibrary;
using System.Windows.Forms;

namespace VALSAVIO.MalSevkiyatYonetimi
{
    public class clsModel
    {
        public int ID { get; set; }
        public string UrunKodu { get; set; }
        public string Tedarikci { get; set; }
        public string Mensei { get; set; }
        public string Sekil { get; set; }
        public string Yuzey { get; set; }
        public string Kalite { get; set; }
        public double EnEt { get; set; }
        public double CapKalinlik { get; set; }
        public double ToplamAgirlik { get; set; }
        public double TahminiBoyAraligi { get; set; }
        public int UrunID { get; set; }
        public int CikilacakBoyAdedi { get; set; }
        public string FaturaKodu { get; set; }
        /// <summary>
        /// Lot and TAMBOY have internal setters, so only code in this assembly can change them.
        /// </summary>
        public bool Lot { get; internal set; }
        public double TEMIZBOY { get; set; }
        public bool TAMBOY { get; internal set; }
        public List<clsLot> DETAYLAR { get; set; }
    }

    public class clsLot 
    {
        public int ID { get; set; }
        public string LotNo { get; set; }
        public double LotBoy { get; set; }
        public double LotKilo { get; set; }
        public double CikilacakBoy { get; set; }
        public double CikilacakKilo { get; set; }
        public bool Sec { get; set; }
        public string Gui { get; set; }
        public int Adet { get; set; }
        public string Tolerans { get; set; }

    }
    
}
