/*
 * Works out a weight from a bar or plate's shape, surface and sizes by choosing one of a set of
 * fixed formulas, each scaled by boy/1000 so the weight grows in step with length. The class is a
 * lazily built singleton reached through Instance, and formulGetir is its only public entry point.
 * formulGetir reads clsGenel.SecilenFirma on every call to choose between two formula tables. The
 * private ...Boy methods run the matching expression the other way, from a weight back to a
 * length.
 */
using System;
using VALSAVIO.Genel;

namespace VALSAVIO.AmbarTransferKabul
{
    public class clsFormulHesaplama
    {
        #region SINGLETON

        /// <summary>
        /// Returns the one shared calculator, which Lazy builds on the first read; under Lazy's
        /// default thread-safety mode, concurrent first reads still end up with a single instance.
        /// </summary>
        public static clsFormulHesaplama Instance
        {
            get
            {
                return Lazy.Value;
            }
        }

        private static Lazy<clsFormulHesaplama> Lazy =
            new Lazy<clsFormulHesaplama>(() => new clsFormulHesaplama());

        #endregion

        #region FORMÜLLER

        /// <summary>
        /// (Çap^2) x 0.00616 x BOY/1000
        /// </summary>
        private double formul1(double cap, double boy)
        {
            // Example: cap 20 and boy 1000 give 400 x 0.00616 = 2.464, then x 1000 / 1000 = 2.464.
            return ((Math.Pow(cap, 2) * 0.00616) * boy) / 1000;
        }

        /// <summary>
        /// Inverse of formul1: cap 20 and kilo 2.464 give 2.464 x 1000 / 2.464 = 1000.
        /// </summary>
        private double formul1Boy(double cap, double kilo)
        {
            return ((kilo) * 1000) / (Math.Pow(cap, 2) * 0.00616);
        }

        /// <summary>
        /// (Çap+5) ^2 x 0.00616 x BOY / 1000
        /// </summary>
        private double formul2(double cap, double boy)
        {
            // Adds 5 to the diameter before squaring: cap 20 and boy 1000 give 25^2 = 625, and 625
            // x 0.00616 = 3.85.
            return ((Math.Pow(cap + 5, 2) * 0.00616) * boy) / 1000;
        }

        private double formul2Boy(double cap, double kilo)
        {
            return ((kilo) * 1000) / (Math.Pow(cap + 5, 2) * 0.00616);
        }

        /// <summary>
        /// (ÇAP x EN x 0.008)x BOY / 1000
        /// </summary>
        private double formul3(double kalinlik, double en, double boy)
        {
            // Example: kalinlik 10, en 50 and boy 2000 give 10 x 50 x 0.008 = 4, then x 2000 /
            // 1000 = 8.
            return ((kalinlik * en * 0.008)* boy) / 1000;
        }

        private double formul3Boy(double kalinlik, double en, double kilo)
        {
            return ((kilo) * 1000) / (kalinlik * en * 0.008);
        }

        /// <summary>
        /// ((ÇAP + 3) x (EN + 5) x 0.008) x BOY / 1000
        /// </summary>
        private double formul4(double kalinlik, double en, double boy)
        {
            // Adds 3 to the thickness and 5 to the width: 10 and 50 become 13 x 55 = 715, and 715
            // x 0.008 = 5.72 at boy 1000.
            return ((kalinlik + 3) * (en + 5) * 0.008 * boy) / 1000;
        }
        private double formul4Boy(double kalinlik, double en, double kilo)
        {
            return ((kilo) * 1000) / ((kalinlik + 3) * (en + 5) * 0.008);
        }

        /// <summary>
        /// (ÇAP x (EN + 20) x 0.008)x BOY / 1000
        /// </summary>
        private double formul5(double kalinlik, double en, double boy)
        {
            // Only the width gets an allowance: 10 x (50 + 20) = 700, and 700 x 0.008 = 5.6 at boy
            // 1000.
            return (kalinlik * (en + 20) * 0.008 * boy) / 1000;
        }
        private double formul5Boy(double kalinlik, double en, double kilo)
        {
            return ((kilo) * 1000) / (kalinlik * (en + 20) * 0.008);
        }

        /// <summary>
        /// ÇAP^2 x 0.00685 x BOY / 1000
        /// </summary>
        private double formul6(double cap, double boy)
        {
            // Same shape as formul1 with a larger factor: cap 20 and boy 1000 give 400 x 0.00685 =
            // 2.74.
            return ((Math.Pow(cap, 2) * 0.00685) * boy) / 1000;
        }
        private double formul6Boy(double cap, double kilo)
        {
            return ((kilo) * 1000) / (Math.Pow(cap, 2) * 0.00685);
        }

        /// <summary>
        /// (ÇAP-ET) x (ET / 40) x BOY / 1000
        /// </summary>
        private double formul7(double cap, double et, double boy)
        {
            // Here et is the wall: cap 60 and et 5 give 55 x (5 / 40) = 55 x 0.125 = 6.875 at boy
            // 1000.
            return (((cap - et) * (et / 40)) * boy) / 1000;
        }
        private double formul7Boy(double cap, double et, double kilo)
        {
            // When cap equals et the cross-section term is zero, so the method returns 0 instead
            // of dividing by it.
            if ((cap - et) != 0)
                return ((kilo) * 1000) / ((cap - et) * (et / 40));
            else
                return 0;
        }

        /// <summary>
        /// (ÇAP x EN x 0.00785) x Boy / 1000
        /// </summary>
        private double formul8(double kalinlik, double en, double boy)
        {
            // Same as formul3 with 0.00785 in place of 0.008: 10 x 50 x 0.00785 = 3.925 at boy
            // 1000.
            return ((kalinlik * en * 0.00785) * boy) / 1000;
        }

        private double formul8Boy(double kalinlik, double en, double kilo)
        {
            return ((kilo) * 1000) / (kalinlik * en * 0.00785);
        }

       
        /// <summary>
        /// ÇAPx0.008x(2xEN-ÇAP) x Boy / 1000
        /// </summary>
        private double formul9(double kalinlik, double en, double boy)
        {
            // Example: kalinlik 5 and en 50 give 2 x 50 - 5 = 95, and 5 x 0.008 x 95 = 3.8 at boy
            // 1000. Only the order of the multiplications differs from the summary.
            return ((kalinlik * 0.008 * boy) / 1000) * ((2 * en) - kalinlik);
        }

        private double formul9Boy(double kalinlik, double en, double kilo)
        {
            return ((kilo) * 1000) / (kalinlik * 0.008 * ((2 * en) - kalinlik));
        }

        /// <summary>
        /// (Çap^2) x 0.00616 x BOY/1000, a wire weighed as a round bar of its length
        /// </summary>
        private double formul10(double cap, double boy)
        {
            // Same expression as formul1, so cap 20 and boy 1000 also give 2.464.
            return ((Math.Pow(cap, 2) * 0.00616) * boy) / 1000;
        }
        private double formul10Boy(double cap, double kilo)
        {
            return kilo / (Math.Pow(cap, 2) * 0.00616);
        }
        #endregion
        /// <summary>
        /// Strings must match exactly, including case and Turkish letters, and any other
        /// combination returns 0. The SELDEBEX branch uses both sekil and yuzey, the other branch only
        /// sekil. kilo is not used: every shape, TEL too, is weighed from its length.
        /// </summary>
        public double formulGetir(string sekil, string yuzey, double cap_kalinlik, double en_et, double boy, double kilo=0)
        {
            double agirlik = 0;
            // SELDEBEX picks the formula from the shape and surface pair; every other company
            // setting picks it from the shape alone.
            if (clsGenel.SecilenFirma == clsGenel.FirmaSecimi.SELDEBEX)
            {
                // Conditions are tested top to bottom and the first match wins. Every pair listed
                // here is weighed as a solid round bar by formul1.
                if ((sekil == "YUVARLAK" && yuzey == "HADDE") || (sekil == "YUVARLAK" && yuzey == "K.SOYMA")
                    || (sekil == "YUVARLAK" && yuzey == "TORNALI") || (sekil == "YUVARLAK" && yuzey == "SOĞUK")
                    || (sekil == "YUVARLAK" && yuzey == "Y.DOĞ.") || (sekil == "MİL" && yuzey == "SOĞUK")
                    || (sekil == "OTOMAT" && yuzey == "HADDE") || (sekil == "OTOMAT" && yuzey == "SOĞUK"))
                {
                    agirlik = formul1(cap_kalinlik, boy);
                }
                else if (sekil == "YUVARLAK" && yuzey == "DÖVME")
                {
                    // Only YUVARLAK with DÖVME takes formul2's +5 diameter allowance.
                    agirlik = formul2(cap_kalinlik, boy);
                }
                else if ((sekil == "LAMA" && yuzey == "HADDE") || (sekil == "KARE" && yuzey == "HADDE") || (sekil == "RULO" && yuzey == "HADDE"))
                {
                    // HADDE flat, square and coil use the 0.008 factor; the same shapes with SOĞUK
                    // fall to the next branch and use 0.00785.
                    agirlik = formul3(cap_kalinlik, en_et, boy);
                }
                else if ((sekil == "LAMA" && yuzey == "SOĞUK") || (sekil == "RULO" && yuzey == "SOĞUK") || (sekil == "KARE" && yuzey == "SOĞUK"))
                {
                    agirlik = formul8(cap_kalinlik, en_et, boy);
                }
                else if ((sekil == "LAMA" && yuzey == "DÖVME") || (sekil == "LAMA" && yuzey == "FREZE") || (sekil == "LAMA" && yuzey == "PLANYA")
                    || (sekil == "KARE" && yuzey == "DÖVME")
                    || (sekil == "KARE" && yuzey == "FREZE")
                    || (sekil == "KARE" && yuzey == "PLANYA"))
                {
                    // DÖVME, FREZE and PLANYA flats and squares take formul4's +3 and +5
                    // allowances.
                    agirlik = formul4(cap_kalinlik, en_et, boy);
                }
                else if ((sekil == "SAC" && yuzey == "HADDE") || (sekil == "SAC" && yuzey == "SOĞUK"))
                {
                    agirlik = formul5(cap_kalinlik, en_et, boy);
                }
                else if ((sekil == "ALTIKÖŞE" && yuzey == "HADDE") || (sekil == "ALTIKÖŞE" && yuzey == "SOĞUK"))
                {
                    // ALTIKÖŞE is weighed from one size only, so en_et plays no part.
                    agirlik = formul6(cap_kalinlik, boy);
                }
                else if ((sekil == "BORU" && yuzey == "Ç.ÇEKME") || (sekil == "BORU" && yuzey == "DÖVME") || (sekil == "BORU" && yuzey == "ŞAFT"))
                {
                    // For BORU, en_et carries the wall thickness that formul7 subtracts from the
                    // diameter.
                    agirlik = formul7(cap_kalinlik, en_et, boy);
                }
            }
            else
            {
                // yuzey plays no part in this branch.
                if (sekil=="YUVARLAK")
                {
                    agirlik = formul1(cap_kalinlik, boy);
                }else if(sekil=="TEL")
                {
                    agirlik = formul10(cap_kalinlik, boy);
                }
                else if(sekil=="LAMA" || sekil=="RULO")
                {
                    agirlik = formul3(cap_kalinlik, en_et, boy);
                }else if(sekil=="KARE")
                {
                    // KARE passes cap_kalinlik as both sides, so en_et is ignored: a side of 20
                    // gives 20 x 20 x 0.008 = 3.2 at boy 1000.
                    agirlik = formul3(cap_kalinlik, cap_kalinlik, boy);
                }else if(sekil=="SAC")
                {
                    agirlik = formul5(cap_kalinlik, en_et, boy);
                }else if(sekil=="ALTIKÖŞE" || sekil=="OTOMAT")
                {
                    // OTOMAT takes the 0.00685 factor here, but under SELDEBEX the same shape uses
                    // formul1.
                    agirlik = formul6(cap_kalinlik, boy);
                }else if(sekil=="BORU")
                {
                    agirlik = formul7(cap_kalinlik, en_et, boy);
                }else if (sekil=="KÖŞEBENT")
                {
                    // KÖŞEBENT has a formula only in this branch. Under SELDEBEX it matches no
                    // condition and yields 0.
                    agirlik = formul9(cap_kalinlik, en_et, boy);
                }
            }
            return agirlik;
        }
    }
}
