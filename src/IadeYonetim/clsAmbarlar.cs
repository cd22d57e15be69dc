/*
 * Reads one warehouse record from the LANRERO_AMBARLAR table into a clsAmbar, whose computed
 * properties turn stored codes and flags into display text. clsAmbarlar exposes a lazily created
 * shared instance. Its AmbarGetir runs a parameterized query through MyConnect.Instance with a
 * timeout value of 60 and copies each returned column, by position, into the result. Errors from
 * the call are written to the shared MyConnect.Instance.exp field rather than returned.
 */
using MyLibrary;
using System;
using System.Data;
using VALSAVIO.Genel;

namespace VALSAVIO.IadeYonetim
{
    public class clsAmbar
    {
        public int DEPO_ID { get; set; }
        public int FirmaId { get; set; }
        public string FirmaUnvani { get; set; }
        public string Kodu { get; set; }
        public string Aciklamasi { get; set; }
        /// <summary>
        /// Joins code and description for display: Kodu "D01" and Aciklamasi "Merkez" give "D01 -
        /// Merkez".
        /// </summary>
        public string Duzgun { get { return Kodu + " - " + Aciklamasi; } }
        public int Type { get; internal set; }
        public string MARKA { get; set; }
        public string MODEL { get; set; }
        public int YIL { get; set; }
        public string PLAKA { get; set; }

        public string AmbarTipi
        {
            get
            {
                // Only Type 0 maps to the depot label; every other value, including any unexpected
                // one, is reported as a vehicle warehouse.
                if (Type == 0) return "DEPO AMBARI";
                else return "ARAÇ AMBARI";
            }
        }

        public bool AdreslemeliTakipOlacak { get; set; }

        public string AdresTipi
        {
            get
            {
                if (AdreslemeliTakipOlacak) return "ADRESLİ";
                else return "ADRESSİZ";
            }
        }

        public int SubeID { get; set; }
        public string SubeBilgisi { get; set; }
        public string LogoKodu { get; internal set; }
    }

    public class clsAmbarlar
    {
        /// <summary>
        /// The instance is created on first access to Instance; the constructor stays public, so
        /// callers can still build separate instances.
        /// </summary>
        private static Lazy<clsAmbarlar> Lazy = new Lazy<clsAmbarlar>(() => { return new clsAmbarlar(); });
        public static clsAmbarlar Instance { get { return Lazy.Value; } }
        public clsAmbarlar() { }

        internal clsAmbar AmbarGetir(int ID)
        {
            clsAmbar Sonuc = new clsAmbar();

            // Columns are read by index below, so the order of the SELECT list must stay in step
            // with the item[n] assignments.
            foreach (DataRow item in MyConnect.Instance.ExecuteReader(clsGenel.MyConnect, "SELECT KODU, ACIKLAMASI, FIRMA_ID, TYPE, MARKA, MODEL, YIL, PLAKA, ADRESLEMELI_TAKIP, SUBE_ID, LOGO_KODU FROM LANRERO_AMBARLAR WHERE ID = @ID"
                                                                     , CommandType.Text, 60, out MyConnect.Instance.exp, new MyConnect.KomutArgumanlari { Parametre = ID, ParametreAdi = "@ID" }).Rows)
            {
                Sonuc.DEPO_ID = ID;
                Sonuc.Kodu = item[0]._ToString();
                Sonuc.Aciklamasi = item[1]._ToString();
                Sonuc.FirmaId = item[2]._ToIntegerR();
                Sonuc.Type = item[3]._ToIntegerR();
                Sonuc.MARKA = item[4]._ToString();
                Sonuc.MODEL = item[5]._ToString();
                Sonuc.YIL = item[6]._ToIntegerR();
                Sonuc.PLAKA = item[7]._ToString();
                Sonuc.AdreslemeliTakipOlacak = item[8]._ToBooleanR();
                Sonuc.SubeID = item[9]._ToIntegerR();
                Sonuc.LogoKodu = item[10]._ToString();
            }
            // With no matching row this is a fresh clsAmbar holding default values, never null;
            // FirmaUnvani and SubeBilgisi are not filled here.
            return Sonuc;
        }
    }
}
