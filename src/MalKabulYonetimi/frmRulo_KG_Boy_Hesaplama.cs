/*
 * Computes a bar's weight from its length, using a formula chosen from its shape and surface
 * strings. It also defines plain data types for goods-receipt rows, lots, order headers, order
 * lines and serial lots. clsFormulHesaplama is used through a lazily created shared instance. Its
 * public formulGetir picks one private formula, and the firm in clsGenel.SecilenFirma decides
 * whether the surface takes part in that choice. The order types compute their totals each time
 * they are read: a line's Hesap applies its discount, and the header sums the visible lines and
 * adds VAT per line. Satirlar and SeriLotlar must therefore be set before those totals are read.
 */
using DevExpress.BonusSkins;
using DevExpress.Data.Filtering;
using DevExpress.XtraEditors;
using DevExpress.XtraPrinting.Localization;
using MyLibrary;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using VALSAVIO.Genel;

namespace VALSAVIO.MalKabulYonetimi
{
    /// <summary>
    /// Each formulN turns a length into a weight by multiplying a cross-section term by a density
    /// factor and by boy / 1000. The matching formulNBoy methods divide a kilo value by that same
    /// cross-section term to get a length back.
    /// </summary>
    public class clsFormulHesaplama
    {
        /// <summary>
        /// Lazy&lt;T&gt; in its default mode builds the instance on the first read of Instance and
        /// creates it only once, even when several threads read it at the same time. The class has
        /// no instance fields, so instances made through the public constructor behave the same as
        /// the shared one.
        /// </summary>
        public static clsFormulHesaplama Instance => Lazy.Value;

        private static Lazy<clsFormulHesaplama> Lazy = new Lazy<clsFormulHesaplama>(() => { return new clsFormulHesaplama(); });


        public clsFormulHesaplama()
        {

        }
        //YUVARLAK – HADDE | K.SOYMA |TORNALI | SOĞUK | Y.DOĞ.
        private double formul1(double cap, double boy)
        {
            // Example: cap 20 and boy 6000 give 20² × 0.00616 = 2.464, and 2.464 × 6000 / 1000 =
            // 14.784.
            return Math.Pow(cap, 2) * 0.00616 * boy / 1000;
        }

        //formul1 ilk satırında bulunan * 1000 – hesabı fonksiyonu
        private double formul1Boy(double cap, double kilo)
        {
            // This solves formul1 for length. With cap 20 and kilo 14.784, 14784 / 2.464 = 6000,
            // which is the boy that formul1 turned into 14.784.
            return ((kilo * 1000) / (Math.Pow(cap, 2) * 0.00616));
        }

        //YUVARLAK – DÖVME
        private double formul2(double cap, double boy)
        {
            // This works like formul1 but adds 5 to the diameter before squaring. With cap 20 and
            // boy 6000: 25² × 0.00616 = 3.85, and 3.85 × 6000 / 1000 = 23.1.
            return Math.Pow(cap + 5, 2) * 0.00616 * boy / 1000;
        }

        //formul2 ilk satırında bulunan * 1000 – hesabı fonksiyonu
        private double formul2Boy(double cap, double kilo)
        {
            // The same +5 allowance on cap is applied here, so formul2Boy undoes formul2: kilo
            // 23.1 with cap 20 gives 23100 / 3.85 = 6000.
            return ((kilo * 1000) / (Math.Pow(cap + 5, 2) * 0.00616));
        }

        //LAMA & RULO & KARE - HADDE
        private double formul3(double kalinlik, double en, double boy)
        {
            // Thickness times width times 0.008, with no allowance. Thickness 10, width 100 and
            // boy 6000 give 8 × 6000 / 1000 = 48.
            return kalinlik * en * 0.008 * boy / 1000;
        }

        //formul3 ilk satırında bulunan * 1000 – hesabı fonksiyonu
        private double formul3Boy(double kalinlik, double en, double kilo)
        {
            // This inverts formul3: kilo 48 with thickness 10 and width 100 gives 48000 / 8 =
            // 6000.
            return ((kilo * 1000) / (kalinlik * en * 0.008));
        }

        //LAMA – DÖVME & LAMA -FREZE & LAMA-PLANYA & KARE – DÖVME & KARE - FREZE & KARE - SOĞUK & KARE – PLANYA
        private double formul4(double kalinlik, double en, double boy)
        {
            // Thickness gets +3 and width gets +5 before multiplying. With 10, 100 and 6000: 13 ×
            // 105 = 1365, 1365 × 0.008 = 10.92, and 10.92 × 6 = 65.52.
            return ((kalinlik + 3) * (en + 5) * 0.008 * boy / 1000);
        }
        //formul4 ilk satırında bulunan * 1000 – hesabı fonksiyonu
        private double formul4Boy(double kalinlik, double en, double kilo)
        {
            // The same +3 and +5 allowances are repeated in the divisor so the result matches
            // formul4: kilo 65.52 with 10 and 100 gives 65520 / 10.92 = 6000.
            return ((kilo * 1000) / ((kalinlik + 3) * (en + 5) * 0.008));
        }
        //SAC - HADDE | SOĞUK
        private double formul5(double kalinlik, double en, double boy)
        {
            // Only the width gets an allowance, of +20. With 10, 100 and 6000: 10 × 120 × 0.008 =
            // 9.6, and 9.6 × 6 = 57.6.
            return kalinlik * (en + 20) * 0.008 * boy / 1000;
        }
        //formul5 ilk satırında bulunan * 1000 – hesabı fonksiyonu
        private double formul5Boy(double kalinlik, double en, double kilo)
        {
            // This inverts formul5 with the same +20 on width: kilo 57.6 with 10 and 100 gives
            // 57600 / 9.6 = 6000.
            return (kilo * 1000) / (kalinlik * (en + 20) * 0.008);
        }
        //altıköşe - hadde | SOĞUK

        private double formul6(double cap, double boy)
        {
            // This has the same shape as formul1 but uses the factor 0.00685. With cap 20 and boy
            // 6000: 400 × 0.00685 = 2.74, and 2.74 × 6 = 16.44.
            return Math.Pow(cap, 2) * 0.00685 * boy / 1000;
        }

        //formul6 ilk satırında bulunan * 1000 – hesabı fonksiyonu
        private double formul6Boy(double cap, double kilo)
        {
            return (kilo * 1000) / (Math.Pow(cap, 2) * 0.00685);
        }

        //BORU - ÇEKME | DÖVME | ŞAFT
        //((CAP-ET)*(ET/40))
        private double formul7(double cap, double et, double boy)
        {
            // Example: cap 60, et 5 and boy 6000 give 55 × (5 / 40) = 6.875, and 6.875 × 6000 /
            // 1000 = 41.25.
            return (cap - et) * (et / 40) * boy / 1000;
        }
        //formul7 ilk satırında bulunan * 1000 – hesabı fonksiyonu
        private double formul7Boy(double cap, double et, double kilo)
        {
            // When cap equals et, the divisor would be zero, so the method returns 0 instead of
            // dividing.
            if ((cap - et) != 0)
            {
                return (kilo * 1000) / ((cap - et) * (et / 40));
            }
            return 0;
        }

        private double formul8(double kalinlik, double en, double boy)
        {
            // This has the same shape as formul3 but uses the factor 0.00785. With 10, 100 and
            // 6000: 7.85 × 6 = 47.1.
            return ((kalinlik * en)) * 0.00785 * boy / 1000;
        }

        //formul8 ilk satırında bulunan * 1000 – hesabı fonksiyonu
        private double formul8Boy(double kalinlik, double en, double kilo)
        {
            // This inverts formul8: kilo 47.1 with 10 and 100 gives 47100 / 7.85 = 6000.
            return (kilo * 1000) / (kalinlik * en * 0.00785);
        }
        //köşebent - sıcak
        private double formul9(double kalinlik, double en, double boy)
        {
            //=((P5*0,008)*(2*Q5-P5)*A5)/1000
            return kalinlik * 0.008 * boy / 1000 * (2 * en - kalinlik);
        }

        //formul9 ilk satırında bulunan * 1000 – hesabı fonksiyonu
        private double formul9Boy(double kalinlik, double en, double kilo)
        {
            // This inverts formul9. With kalinlik 5, en 50 and kilo 22.8: 5 × 0.008 × (2 × 50 − 5)
            // = 0.04 × 95 = 3.8, and 22800 / 3.8 = 6000.
            return ((kilo * 1000) / (kalinlik * 0.008 * (2 * en - kalinlik)));
        }

        private double formul10(double cap, double boy)
        {
            // A wire is weighed from its length as a round bar is.
            return (Math.Pow(cap, 2) * 0.00616 * boy / 1000);
        }

        private double formul10Boy(double cap, double kilo)
        {
            return kilo / (Math.Pow(cap, 2) * 0.00616);
        }

        /// <summary>
        /// Returns the weight for a shape (sekil) and surface (yuzey). Any combination that is not
        /// listed leaves the result at 0. The string match is exact, so case and Turkish characters
        /// such as İ, Ö, Ş and Ç must match.
        /// </summary>
        public double formulGetir(string sekil, string yuzey, double cap_kalinlik, double en_et, double boy, double kilo = 0)
        {
            // sonuc stays 0 when nothing matches. That includes a null sekil or yuzey, because
            // string == with null yields false and a switch on null matches no case.
            double sonuc = 0.0;

            // BABADEMİR uses a table keyed on both shape and surface. Every other firm goes to the
            // switch below, which is keyed on shape alone.
            if (clsGenel.SecilenFirma == clsGenel.FirmaSecimi.BABADEMİR)
            {

                // The conditions are tested top to bottom and the first match wins. MİL and OTOMAT
                // with the listed surfaces get the round-bar formula. A shape with an unlisted
                // surface, such as TEL with HADDE, matches nothing and returns 0.
                if ((sekil == "YUVARLAK" && yuzey == "HADDE") || (sekil == "YUVARLAK" && yuzey == "K.SOYMA") || (sekil == "YUVARLAK" && yuzey == "TORNALI") || (sekil == "YUVARLAK" && yuzey == "SOĞUK") || (sekil == "YUVARLAK" && yuzey == "Y.DOĞ.") || (sekil == "MİL" && yuzey == "SOĞUK") || (sekil == "OTOMAT" && yuzey == "HADDE") || (sekil == "OTOMAT" && yuzey == "SOĞUK"))
                {
                    //Boy
                    sonuc = formul1(cap_kalinlik, boy);
                }
                else if (sekil == "YUVARLAK" && yuzey == "DÖVME")
                {
                    //Boy
                    sonuc = formul2(cap_kalinlik, boy);
                }
                else if (sekil == "TEL" && yuzey == "SOĞUK")
                {
                    //Boy
                    sonuc = formul10(cap_kalinlik, boy);
                }
                else if ((sekil == "LAMA" && yuzey == "HADDE") || (sekil == "KARE" && yuzey == "HADDE") || (sekil == "RULO" && yuzey == "HADDE"))
                {
                    //Boy
                    sonuc = formul3(cap_kalinlik, en_et, boy);
                }
                else if ((sekil == "LAMA" && yuzey == "SOĞUK") || (sekil == "RULO" && yuzey == "SOĞUK") || (sekil == "KARE" && yuzey == "SOĞUK"))
                {
                    //Boy
                    sonuc = formul8(cap_kalinlik, en_et, boy);
                }

                else if ((sekil == "LAMA" && yuzey == "DÖVME") || (sekil == "LAMA" && yuzey == "FREZE") || (sekil == "LAMA" && yuzey == "PLANYA") || (sekil == "KARE" && yuzey == "DÖVME") || (sekil == "KARE" && yuzey == "FREZE") || (sekil == "KARE" && yuzey == "SOĞUK") || (sekil == "KARE" && yuzey == "PLANYA"))
                {
                    //Boy
                    sonuc = formul4(cap_kalinlik, en_et, boy);
                }

                else if ((sekil == "SAC" && yuzey == "HADDE") || (sekil == "SAC" && yuzey == "SOĞUK"))
                {
                    //Boy
                    sonuc = formul5(cap_kalinlik, en_et, boy);
                }
                else if ((sekil == "ALTIKÖŞE" && yuzey == "HADDE") || (sekil == "ALTIKÖŞE" && yuzey == "SOĞUK"))
                {
                    //Boy
                    sonuc = formul6(cap_kalinlik, boy);
                }

                else if ((sekil == "BORU" && yuzey == "Ç.ÇEKME") || (sekil == "BORU" && yuzey == "DÖVME") || (sekil == "BORU" && yuzey == "ŞAFT"))
                {
                    //Boy
                    sonuc = formul7(cap_kalinlik, en_et, boy);
                }
                else if (sekil == "KÖŞEBENT" && yuzey == "SICAK")
                {
                    //Boy
                    sonuc = formul9(cap_kalinlik, en_et, boy);
                }

            }
            else
            {
                // Every firm other than BABADEMİR ignores yuzey here, so every surface of a shape
                // gets the same formula.
                switch (sekil)
                {
                    // The case labels must match exactly, with Turkish capitals such as İ and Ö.
                    case "YUVARLAK":
                        sonuc = formul1(cap_kalinlik, boy);
                        break;
                    // In this branch OTOMAT uses formul6's factor of 0.00685, while the BABADEMİR
                    // branch gives OTOMAT formul1.
                    case "OTOMAT":
                        sonuc = formul6(cap_kalinlik, boy);
                        break;
                    case "TEL":
                        sonuc = formul10(cap_kalinlik, boy);
                        break;
                    case "LAMA":
                        sonuc = formul3(cap_kalinlik, en_et, boy);
                        break;
                    case "KARE":
                        // cap_kalinlik is passed as both thickness and width, so en_et is not used
                        // for KARE. A side of 10 with boy 6000 gives 10 × 10 × 0.008 × 6 = 4.8.
                        sonuc = formul3(cap_kalinlik, (cap_kalinlik), boy);
                        break;
                    case "RULO":
                        sonuc = formul3(cap_kalinlik, en_et, boy);
                        break;
                    case "SAC":
                        sonuc = formul5(cap_kalinlik, en_et, boy);
                        break;
                    case "ALTIKÖŞE":
                        sonuc = formul6(cap_kalinlik, boy);
                        break;
                    case "BORU":
                        sonuc = formul7(cap_kalinlik, en_et, boy);
                        break;
                    case "KÖŞEBENT":
                        sonuc = formul9(cap_kalinlik, en_et, boy);
                        break;
                }
            }

            return sonuc;
        }
    }

    /// <summary>
    /// Plain data holder with no logic. Sekil, Yuzey, CapKalinlik and EnEt hold the same kinds of
    /// values that formulGetir takes, and DETAYLAR lists the row's lots as clsLot entries.
    /// </summary>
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
        public bool Lot { get; set; }
        public List<clsLot> DETAYLAR { get; set; }
    }

    /// <summary>
    /// A lot row with no logic. Actual length and weight (ReelBoy, ReelKilo) sit beside the scale
    /// weight in KantarKg.
    /// </summary>
    public class clsLot
    {
        public int ID { get; set; }
        public string LotNo { get; set; }
        public double ReelBoy { get; set; }
        public double ReelKilo { get; set; }
        public double KantarKg { get; set; }
        public bool Yaz { get; set; }
        public bool YazDirildiMi { get; set; }
        public string Tolerans { get; set; }
        public string DokumNo { get; set; }
    }

    #region SIPARIS

    /// <summary>
    /// Order header whose totals are computed from Satirlar on every read and never stored.
    /// Satirlar must be non-null before any total is read, because LINQ throws on a null source.
    /// </summary>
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
        /// Times are kept as int and turned into text on each read through
        /// MyTools.Instance.SayiyiSaate. The added, updated, cancelled and deleted times repeat
        /// this pattern.
        /// </summary>
        public string SAAT_ { get { return MyTools.Instance.SayiyiSaate(SAAT); } }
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
        public string EKLEYEN_SAATI_ { get { return MyTools.Instance.SayiyiSaate(EKLEYEN_SAATI); } }
        public int GUNCELLEYEN_ID { get; set; }
        public DateTime GUNCELLEME_TARIHI { get; set; }
        public int GUNCELLEME_SAATI { get; set; }
        public string GUNCELLEME_SAATI_ { get { return MyTools.Instance.SayiyiSaate(GUNCELLEME_SAATI); } }
        public int IPTAL_EDEN { get; set; }
        public DateTime IPTAL_TARIHI { get; set; }
        public int IPTAL_SAATI { get; set; }
        public string IPTAL_SAATI_ { get { return MyTools.Instance.SayiyiSaate(IPTAL_SAATI); } }
        public string IPTAL_NEDENI { get; set; }
        public int SILEN_KULLANICI { get; set; }
        public DateTime SILME_TARIHI { get; set; }
        public int SILME_SAATI { get; set; }
        public string SILME_SAATI_ { get { return MyTools.Instance.SayiyiSaate(SILME_SAATI); } }
        public string SILME_NEDENI { get; set; }
        /// <summary>
        /// Lines with visi false are left out. Two visible lines with Hesap 100 and 50 give 150,
        /// whatever the hidden lines hold.
        /// </summary>
        public double Toplam { get { return Satirlar.Where(x => x.visi).Sum(x => x.Hesap); } }
        /// <summary>
        /// This returns 0, so GenelToplam equals Toplam and the extras share added in KdvToplam is
        /// 0.
        /// </summary>
        public double EkstralarToplam { get { return 0; } }
        public double GenelToplam => Toplam + EkstralarToplam;
        public double KdvToplam
        {
            get
            {
                double kdvtop = 0;
                // The Toplam > 0 check keeps the share division from running with a zero divisor.
                // When the visible lines sum to 0 or less, the VAT total is 0 even if single lines
                // carry a VAT rate.
                if (Toplam > 0)
                {
                    // Example: a line with Hesap 100 at 20% and one with Hesap 50 at 10% add 20 +
                    // 5 = 25.
                    foreach (var item in Satirlar.Where(x => x.visi))
                    {
                        // Each line's share of EkstralarToplam is in proportion to its Hesap over
                        // Toplam, and VAT is taken on the line plus that share. As in Toplam, only
                        // lines with visi set count.
                        kdvtop += ((item.Hesap + item.Hesap * EkstralarToplam / Toplam) * item.KdvOran / 100);
                    }
                }
                return kdvtop;
            }
        }
        /// <summary>
        /// With the lines above, Net = 150 + 0 + 25 = 175.
        /// </summary>
        public double Net => GenelToplam + KdvToplam;
        public int UretimID { get; set; }
        public int PROJE_ID { get; set; }
        public DateTime RezervTarihi { get; set; }
        public int FaturaID { get; set; }
        public int KurID { get; set; }
        public double KurDegeri { get; set; }
        public List<clsSiparisSatir> Satirlar { get; set; }
    }

    public class clsSiparisSatir
    {
        public int ID { get; set; }
        public int SIPARIS_SATIR_ID { get; set; }
        public int ItemID { get; set; }
        public int BirimID { get; set; }
        public double YuklenenMiktar { get; set; }
        public string Kategori { get; set; }
        public string Kodu { get; set; }
        public string Aciklamasi { get; set; }
        public double Miktar { get; set; }
        public string Birim { get; set; }
        public double Fiyat { get; set; }
        public bool IndirimCesidi { get; set; }
        public double Indirim { get; set; }
        public double KdvOran { get; set; }
        /// <summary>
        /// VAT is taken on Hesap, so it applies after the discount, not on Miktar × Fiyat.
        /// </summary>
        public double KdvTutar => Hesap * KdvOran / 100;
        /// <summary>
        /// Example: Hesap 45 at KdvOran 20 gives 45 × 120 / 100 = 54.
        /// </summary>
        public double Tutar { get { return Hesap * (KdvOran + 100) / 100; } }
        public string MusteriStokKodu { get; set; }
        public DateTime TeslimTarihi { get; set; }
        public bool visi { get; set; }
        public string Islem
        {
            get
            {
                // A line with ItemID 0 shows no action. Otherwise visi picks the save or delete
                // label, and the same flag decides whether the line counts in clsFisB's totals.
                if (ItemID != 0)
                {
                    if (visi == true)
                    {
                        return "Kaydedilecek.";
                    }
                    else
                    {
                        return "Silinecek";

                    }
                }
                return "";
            }
        }
        public double Hesap
        {
            get
            {
                double sonuc = 0;

                // When IndirimCesidi is true, Indirim is a percentage. Miktar 10, Fiyat 5 and
                // Indirim 10 give 50 − 5 = 45.
                if (IndirimCesidi == true)
                { sonuc = Miktar * Fiyat - Miktar * Fiyat * Indirim / 100; }
                else
                {
                    // Otherwise Indirim is a fixed amount taken off the line total: the same
                    // inputs give 50 − 10 = 40. The result goes below 0 when Indirim exceeds
                    // Miktar × Fiyat.
                    sonuc = Miktar * Fiyat - Indirim;
                }

                return sonuc;
            }
        }
        public string UreticiKodu { get; set; }
        public bool SeriLot { get; set; }
        public string SL { get { if (SeriLot) { return "SL"; } else { return ""; } } }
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
        /// Both properties read SeriLotlar directly, so it must be non-null. An empty list gives 0
        /// lots and a length of 0.
        /// </summary>
        public int LotAdedi { get { return SeriLotlar.Count; } }
        public double ToplamUzunluk { get { return SeriLotlar.Sum(x => x.ReelBoy); } }
        public string Tedarikci { get; set; }
        public string Mensei { get; set; }
        public string Sekil { get; set; }
        public string Yuzey { get; set; }
        public double EnEt { get; set; }
        public double CapKalinlik { get; set; }
        public string Kalite { get; set; }
        public string Guid_ { get; set; }
        public List<clsSeriLot> SeriLotlar { get; set; }
    }

    /// <summary>
    /// Serial or lot record with no logic. Tah and Reel pairs hold estimated and actual values for
    /// quantity and length.
    /// </summary>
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
        public double Cap_Kalinlik { get; set; }
        public int En_Et { get; set; }
        public double ReelBoy { get; set; }
        public double TahMiktar { get; set; }
        public double ReelMiktar { get; set; }
        public double TahBoy { get; set; }
        public string Tolerans { get; set; }
        /// <summary>
        /// Adet and ADET are separate properties because C# names are case-sensitive. Adet can be
        /// set only from code in the same assembly.
        /// </summary>
        public int Adet { get; internal set; }
        // Read and written by AmbarTransferKabul (SERILOT.ADET).
        public int ADET { get; set; }
    }

    #endregion
}
