/*
 * Computes a weight from a material's shape (sekil), surface (yuzey) and dimensions by choosing
 * one of several numbered formulas; callers reach it through the shared Instance and formulGetir.
 * Every forward formula multiplies the length boy by a cross-section product and a constant, then
 * divides by 1000. Each has a matching *Boy method that works the other way, from a weight kilo
 * back to a length. formulGetir uses one of two rule sets: when clsGenel.SecilenFirma is LANRERO,
 * the shape and surface pair decides the formula; otherwise the shape alone decides. Any
 * combination that matches no branch yields 0.
 */
using System;
using System.Collections.Generic;
using VALSAVIO.Genel;

namespace VALSAVIO.IadeYonetim
{
    public  class clsFormulHesaplama
    {
        /// <summary>
        /// Lazy&lt;T&gt; in its default mode builds the object once, even when several threads ask
        /// at the same time, so Instance always returns the same object.
        /// </summary>
        static Lazy<clsFormulHesaplama> Lazy = new Lazy<clsFormulHesaplama>(() => { return new clsFormulHesaplama(); });
        public static clsFormulHesaplama Instance { get { return Lazy.Value; } }
        /// <summary>
        /// With cap 20 and boy 1000: 400 * 0.00616 * 1000 / 1000 = 2.464.
        /// </summary>
        private double formul1(double cap,double boy) { return Math.Pow(cap, 2) * 0.00616 * boy / 1000; } //1
        /// <summary>
        /// The length from weight: kilo * 1000 / (cap² * 0.00616).
        /// </summary>
        private double formul1Boy(double cap, double kilo) { return kilo * 1000 / (Math.Pow(cap, 2) * 0.00616); } //1_Boy
        /// <summary>
        /// Adds 5 to cap before squaring, so cap 20 with boy 1000 gives 625 * 0.00616 = 3.85.
        /// </summary>
        private double formul2(double cap, double boy) { return Math.Pow(cap + 5, 2) * 0.00616 * boy / 1000; } //2
        private double formul2Boy(double cap, double kilo) { return kilo * 1000 / (Math.Pow(cap + 5, 2) * 0.00616); } //2_Boy
        /// <summary>
        /// With kalinlik 10, en 50 and boy 1000: 10 * 50 * 0.008 = 4.
        /// </summary>
        private double formul3(double kalinlik,double en, double boy) { return kalinlik * en*0.008* boy / 1000; } //3
        private double formul3Boy(double kalinlik, double en, double kilo) { return kilo * 1000 / (kalinlik * en * 0.008); } //3_Boy
        /// <summary>
        /// Widens both sides before multiplying, thickness by 3 and width by 5.
        /// </summary>
        private double formul4(double kalinlik, double en, double boy) { return (kalinlik + 3) * (en + 5) * 0.008 * boy / 1000; } //4
        private double formul4Boy(double kalinlik, double en, double kilo) { return kilo * 1000 / ((kalinlik + 3) * (en + 5) * 0.008); } //4_Boy

        /// <summary>
        /// Only the width is widened here, by 20.
        /// </summary>
        private double formul5(double kalinlik, double en, double boy) { return (kalinlik ) * (en + 20) * 0.008 * boy / 1000; } //5 
        private double formul5Boy(double kalinlik, double en, double kilo) { return kilo * 1000 / ((kalinlik) * (en + 20) * 0.008); } //5_Boy


        /// <summary>
        /// Same shape as formul1 but with the constant 0.00685, so cap 20 with boy 1000 gives 2.74.
        /// </summary>
        private double formul6(double cap, double boy) { return Math.Pow(cap, 2) * 0.00685 * boy / 1000; } //6
        private double formul6Boy(double cap, double kilo) { return kilo * 1000 / (Math.Pow(cap, 2) * 0.00685); } //6_Boy
        /// <summary>
        /// With cap 60, et 5 and boy 1000: (60 - 5) * (5 / 40) = 6.875.
        /// </summary>
        private double formul7(double cap, double et, double boy) { return (cap -et) * (et / 40) * boy / 1000; } //7
        /// <summary>
        /// When cap equals et, the divisor would be zero, so 0 is returned instead of a division
        /// result.
        /// </summary>
        private double formul7Boy(double cap, double et, double kilo) { if ((cap - et) != 0) { return kilo * 1000 / ((cap - et) * (et / 40)); } return 0; } //7_Boy

        private double formul8(double kalinlik, double en, double boy) { return kalinlik * en * 0.00785 * boy / 1000; } //8

        private double formul8Boy(double kalinlik, double en, double kilo) { return kilo * 1000 / (kalinlik * en * 0.00785); } // 8_Boy

        /// <summary>
        /// With kalinlik 5, en 50 and boy 1000: 5 * 0.008 * (100 - 5) = 3.8.
        /// </summary>
        private double formul9(double kalinlik, double en, double boy) { return kalinlik * 0.008 * boy / 1000 * (2 * en -kalinlik ); } //9 
        private double formul9Boy(double kalinlik, double en, double kilo) { return kilo * 1000 / (kalinlik * 0.008 * (2 * en - kalinlik)); } //9_Boy



        /// <summary>
        /// A wire is weighed from its length as a round bar is: cap² * 0.00616 * boy / 1000.
        /// </summary>
        private double formul10(double cap, double boy) { return  Math.Pow(cap, 2) * 0.00616 * boy / 1000; }
        private double formul10Boy(double cap, double kilo) { return  kilo / (Math.Pow(cap, 2) * 0.00616); }




        /// <summary>
        /// Shape and surface are compared by exact, case-sensitive string equality, so text that
        /// differs in case or accent matches nothing and the result stays 0; cap_kalinlik is used
        /// as a diameter or as a thickness, depending on the formula.
        /// </summary>
        public double formulGetir(string sekil, string yuzey, double cap_kalinlik, double en_et, double boy, double kilo = 0)
        {
            double agirlik = 0;
            // Branches are tried in order and the first match wins; KARE with SOĞUK is listed in
            // both the formul8 and the formul4 conditions, and the earlier formul8 branch takes
            // it.
            if (clsGenel.SecilenFirma == clsGenel.FirmaSecimi.LANRERO)
            {
                //YUVARLAK CAPLAR
                if ((sekil == "YUVARLAK" && yuzey == "HADDE") || (sekil == "YUVARLAK" && yuzey == "K.SOYMA") || (sekil == "YUVARLAK" && yuzey == "TORNALI") || (sekil == "YUVARLAK" && yuzey == "SOĞUK") || (sekil == "YUVARLAK" && yuzey == "Y.DOĞ.") || (sekil == "MİL" && yuzey == "SOĞUK") || (sekil == "OTOMAT" && yuzey == "HADDE") || (sekil == "OTOMAT" && yuzey == "SOĞUK")) { agirlik = formul1(cap_kalinlik, boy); }
                else if (sekil == "YUVARLAK" && yuzey == "DÖVME") { agirlik = formul2(cap_kalinlik, boy); }
                else if (sekil == "TEL" && yuzey == "SOĞUK") { agirlik = formul10(cap_kalinlik, boy); }
                //LAMA
                else if ((sekil == "LAMA" && yuzey == "HADDE") || (sekil == "KARE" && yuzey == "HADDE") || (sekil == "RULO" && yuzey == "HADDE")) { agirlik = formul3(cap_kalinlik, en_et, boy); }
                else if ((sekil == "LAMA" && yuzey == "SOĞUK") || (sekil == "RULO" && yuzey == "SOĞUK") || (sekil == "KARE" && yuzey == "SOĞUK")) { agirlik = formul8(cap_kalinlik, en_et, boy); }
                else if ((sekil == "LAMA" && yuzey == "DÖVME") || (sekil == "LAMA" && yuzey == "FREZE") || (sekil == "LAMA" && yuzey == "PLANYA") ||
                    (sekil == "KARE" && yuzey == "DÖVME") || (sekil == "KARE" && yuzey == "FREZE") || (sekil == "KARE" && yuzey == "SOĞUK") || (sekil == "KARE" && yuzey == "PLANYA")) { agirlik = formul4(cap_kalinlik, en_et, boy); }
                else if ((sekil == "SAC" && yuzey == "HADDE") || (sekil == "SAC" && yuzey == "SOĞUK")) { agirlik = formul5(cap_kalinlik, en_et, boy); }
                else if ((sekil == "ALTIKÖŞE" && yuzey == "HADDE") || (sekil == "ALTIKÖŞE" && yuzey == "SOĞUK")) { agirlik = formul6(cap_kalinlik, boy); }
                else if ((sekil == "BORU" && yuzey == "Ç.ÇEKME") || (sekil == "BORU" && yuzey == "DÖVME") || (sekil == "BORU" && yuzey == "ŞAFT")) { agirlik = formul7(cap_kalinlik, en_et, boy); }
                else if ((sekil == "KÖŞEBENT" && yuzey == "SICAK")) { agirlik = formul9(cap_kalinlik, en_et, boy); }
            }
            else 
            {

                // Here KARE passes cap_kalinlik as both sides to formul3, so en_et has no effect
                // for it, and OTOMAT uses formul6, whereas the LANRERO branch sends it to formul1.
                if (sekil == "YUVARLAK") { agirlik = formul1(cap_kalinlik, boy); }
                else if (sekil == "TEL") { agirlik = formul10(cap_kalinlik, boy); }
                else if (sekil == "LAMA" || (sekil == "RULO")) { agirlik = formul3(cap_kalinlik, en_et, boy); }
                else if (sekil == "KARE") { agirlik = formul3(cap_kalinlik, cap_kalinlik, boy); }
                else if (sekil == "SAC") { agirlik = formul5(cap_kalinlik, en_et, boy); }
                else if (sekil == "ALTIKÖŞE" || (sekil == "OTOMAT")) { agirlik = formul6(cap_kalinlik, boy); }
                else if (sekil == "BORU") { agirlik = formul7(cap_kalinlik, en_et, boy); }
                else if (sekil == "KÖŞEBENT") { agirlik = formul9(cap_kalinlik, en_et, boy); }
            }
            return agirlik;
        }
    }
    /// <summary>
    /// Bundles a product's shape, surface and dimensions, the same kind of inputs formulGetir
    /// takes, with its list of lots in DETAYLAR.
    /// </summary>
    public class clsModel
    {
        public List<clsLot> DETAYLAR { get; set; }
        public bool Lot { get; set; }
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


    }
    /// <summary>
    /// One lot of a clsModel, keeping its length and weight values next to a separate KantarKg
    /// reading and two boolean flags.
    /// </summary>
    public class clsLot
    {
        public  int   ID             { get; set; }
        public  string   LotNo         { get; set; }
        public  double   ReelBoy       { get; set; }
        public  double   ReelKilo      { get; set; }
        public double  KantarKg      { get; set; }
        public  bool     Yaz           { get; set; }
        public  bool     YazDirildiMi  { get; set; }

    }
}
