/*
 * Defines a product or material record with its descriptive codes, tolerances and list of units,
 * and a unit class whose multipliers fall back to 1 for the base unit.
 */
using System.Collections.Generic;

namespace VALSAVIO.IadeYonetim
{
    public class clsUrun
    {
        public int ID { get; set; }
        public int KATEGORI_ID { get; set; }
        public int ANABIRIM_ID { get; set; }
        public int DURUMU { get; set; }
        public bool Sec { get; set; }
        /// <summary>
        /// Status letter: "A" when DURUMU is 0, "P" for any other value.
        /// </summary>
        public string I { get { return DURUMU == 0 ? "A" : "P"; } }
        public string Kalite { get; set; }
        public string KATEGORI_ACIKLAMASI { get; set; }
        public string MALZEME_KODU { get; set; }
        public string MALZEME_ACIKLAMASI { get; set; }
        public string BIRIM_SETI { get; set; }
        public int MIKTAR { get; set; }
        public string BIRIM { get; set; }
        public string URETICI_KODU { get; set; }
        public string OZEL_KODU1 { get; set; }
        public string OZEL_KODU2 { get; set; }
        public string OZEL_KODU3 { get; set; }
        public string OZEL_KODU4 { get; set; }
        public string OZEL_KODU5 { get; set; }
        public string OZEL_KODU6 { get; set; }
        public string OZEL_KODU7 { get; set; }
        public string OZEL_KODU8 { get; set; }
        public int KDV { get; set; }
        public string UZUN_ACIKLAMASI { get; set; }
        public bool SERI_LOT { get; set; }
        public int URUN_TURU { get; set; }
        public bool KritikStok { get; set; }
        public bool Ozellik { get; set; }
        public int MalKabulAdresID { get; set; }
        public int TedarikciID { get; set; }
        public int MenseiID { get; set; }
        public int SekilID { get; set; }
        public string Yuzey { get; set; }
        /// <summary>
        /// EnEt and CapKalinlik can be set only from inside this assembly.
        /// </summary>
        public double EnEt { get; internal set; }
        public double CapKalinlik { get; internal set; }
        public string Tedarikci { get; set; }
        public string Mensei { get; set; }
        public string Sekil { get; set; }
        public string LogoReferansKodu { get; set; }
        public double CapToleransi { get; set; }
        public double KalinlikToleransi { get; set; }
        public double EnEtToleransi { get; set; }
        public double BotToleransi { get; set; }
        public int Renk_Kodu { get; set; }
        /// <summary>
        /// The product's units; clsBirim supplies each unit's conversion multipliers.
        /// </summary>
        public List<clsBirim> BIRIMLER { get; set; }
    }
    /// <summary>
    /// One unit within a unit set, with two multipliers. The base unit (AnaBirim true) always
    /// reports 1 for both.
    /// </summary>
    public class clsBirim
    {
        public int ID { get; set; }
        public int BirimsetID { get; set; }
        public string Birimseti { get; set; }
        public string Kodu { get; set; }
        public bool AnaBirim { get; set; }
        private double carpan1;
        /// <summary>
        /// For the base unit the getter returns 1 whatever was stored; the setter still keeps the
        /// value, which shows up again if AnaBirim becomes false.
        /// </summary>
        public double Carpan1 { get { return AnaBirim ? 1 : carpan1; } set { carpan1 = value; } }
        private double carpan2;
        /// <summary>
        /// For the base unit this returns Carpan1, which is itself 1 in that case, so a base unit
        /// reads 1 and 1. A non-base unit returns its own stored value.
        /// </summary>
        public double Carpan2 { get { return AnaBirim ? Carpan1 : carpan2; } set { carpan2 = value; } }
    }
}
