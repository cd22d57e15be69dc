namespace VALSAVIO.Genel
{
    /// <summary>
    /// Oturum bilgileri: bağlantı cümlesi, giriş yapan kullanıcı ve seçilen firma. Program.Main doldurur.
    /// </summary>
    public static class clsGenel
    {
        public enum FirmaSecimi { Tallalio, Dorvezo, GARMEREN, INOX, BABADEMİR, SELDEBEX, LANRERO, welleto, sydefen, Okmeydani, Zaltevan }

        public static string MyConnect { get; set; }
        public static clsKullanici User { get; set; } = new clsKullanici();
        public static FirmaSecimi SecilenFirma { get; set; }

        public class clsKullanici
        {
            public int ID { get; set; }
            public string UNVAN { get; set; }
            public clsFirmaBilgileri firmaBilgileri { get; set; } = new clsFirmaBilgileri();
            public clsAmbarBilgileri ambarBilgileri { get; set; } = new clsAmbarBilgileri();
        }

        public class clsFirmaBilgileri
        {
            public int FirmaID { get; set; }
            public string FirmaKodu { get; set; }
        }

        public class clsAmbarBilgileri
        {
            public int DEPO_ID { get; set; }
        }
    }
}
