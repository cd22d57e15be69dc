using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace MyLibrary
{
    public class MyTools
    {
        private static readonly Lazy<MyTools> lazy = new Lazy<MyTools>(() => new MyTools());
        public static MyTools Instance { get { return lazy.Value; } }

        private MyTools() { }

        public class FizikselDosya
        {
            /// <summary>Full path.</summary>
            public string DosyaYolu { get; set; }
            /// <summary>File name with extension.</summary>
            public string DosyaAdi { get; set; }
        }

        /// <summary>The current culture's decimal separator.</summary>
        public string OndalikSperator
        {
            get { return CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator; }
        }

        /// <summary>The other separator: "," when the decimal separator is ".", else ".".</summary>
        public string OndalikYanSperator
        {
            get { return OndalikSperator == "." ? "," : "."; }
        }

        // Times of day are stored as seconds since midnight (SAAT, EKLEYEN_SAATI, IPTAL_SAATI...).
        public int SaatiSayiya(int saat, int dakika)
        {
            return SaatiSayiya(saat, dakika, 0);
        }

        public int SaatiSayiya(int saat, int dakika, int saniye)
        {
            return saat * 3600 + dakika * 60 + saniye;
        }

        /// <summary>Seconds since midnight as "HH:mm:ss".</summary>
        public string SayiyiSaate(int sayi)
        {
            return string.Format("{0:00}:{1:00}:{2:00}", sayi / 3600, sayi / 60 % 60, sayi % 60);
        }

        /// <summary>Files directly in the folder, by name; empty when the folder does not exist.</summary>
        public List<FizikselDosya> FizikselDosyalariGetir(string klasor)
        {
            if (string.IsNullOrEmpty(klasor) || !Directory.Exists(klasor))
                return new List<FizikselDosya>();
            return Directory.GetFiles(klasor)
                .OrderBy(x => x, StringComparer.OrdinalIgnoreCase)
                .Select(x => new FizikselDosya { DosyaYolu = x, DosyaAdi = Path.GetFileName(x) })
                .ToList();
        }
    }
}
