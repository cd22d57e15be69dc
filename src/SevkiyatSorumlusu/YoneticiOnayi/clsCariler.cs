/*
 * Reads the Logo connection settings for the current company and then queries that database for a
 * customer's available limit and balance, and for an exchange rate. LogoParametreleri has to run
 * first. It fills the static LogoCnn and LogoFirmaNo, which the other methods use as the
 * connection and inside table names. Because these are static, they are shared by Instance and by
 * any instance made through the public constructor.
 */
using MyLibrary;
using System;
using System.Data;
using VALSAVIO.Genel;

namespace VALSAVIO.SevkiyatSorumlusu.YoneticiOnayi
{
    /// <summary>   
    /// BU CLASS İÇEĞİNDE METOTLAR <paramref name="VALSAVIO"/>.SevkiyatSorumlusu.YoneticiOnayi.clsCariler;
    /// İLE ERİŞİLEBİLİR HALE GETİRİLMİŞTİR
    /// </summary>
    class clsCariler
    {
        /// <summary>
        /// Lazy&lt;T&gt; with this constructor is thread-safe by default, so Instance is created
        /// once, on first access.
        /// </summary>
        private static Lazy<clsCariler> lazy = new Lazy<clsCariler>(() => new clsCariler());
        public static clsCariler Instance { get { return lazy.Value; } }
        public clsCariler() { }

        /// <summary>
        /// Tormevio Cnn de tutulur
        /// </summary>
        public static string LogoFirmaNo { get; set; }
        /// <summary>
        /// Logo Connection stringi
        /// </summary>
        public static string LogoCnn { get; set; }

        /// <summary>
        /// Logo da firma syonu ve bağlantı ayarları tutuluyor
        /// </summary>
        /// <returns></returns>
        public bool LogoParametreleri()
        {
            // If several rows match, the last row's values win. If none match, LogoCnn and
            // LogoFirmaNo keep whatever they held before.
            foreach (DataRow dr in MyConnect.Instance.ExecuteReader(clsGenel.MyConnect, "SELECT CNN, LOGO_FRM_NO FROM LANRERO_ENT_PRM_GO WHERE TORMEVIO_FRM_NO = @FRM_NO", CommandType.Text, 60, out MyConnect.Instance.exp,
               new MyConnect.KomutArgumanlari { Parametre = clsGenel.User.firmaBilgileri.FirmaKodu, ParametreAdi = "@FRM_NO" }).Rows)
            {

                // The stored connection string is decrypted, and every "=60" in it is replaced by
                // "=2" before it is kept.
                LogoCnn = MyCrypto.Instance.SifreyiCoz(dr[0]._ToString(), "<ENCRYPTION_KEY>").Replace("=60", "=2");
                LogoFirmaNo = dr[1]._ToString();

            }

            // The return value is only the result of testing the connection with LogoCnn, not
            // whether a settings row was found.
            return MyConnect.Instance.ConnectionControl(LogoCnn, out MyConnect.Instance.exp);
        }


        /// <summary>   
        /// CARI HESAP BAKİYESİNİ GETİRİR
        /// </summary>
        /// <param name="kodu">TORMEVIO CARI HESAP KODU VE LOGO'DAKI CARI HESAP KODUN EŞLEŞTİRMESİ GEREKİYOR</param>
        /// <returns></returns>
        public Tuple<decimal, decimal> LogoCariBakiye(string kodu)
        {
            // Looks up the customer card by code. The two queries below run only for a positive
            // reference; otherwise both returned values stay 0.
            int CardRef = MyConnect.Instance.ExecuteScalar_Int(LogoCnn, $"SELECT LOGICALREF FROM LG_{LogoFirmaNo}_CLCARD WHERE CODE = @CODE", CommandType.Text, 60, out MyConnect.Instance.exp,
                new MyConnect.KomutArgumanlari { Parametre = kodu, ParametreAdi = "@CODE" });

            decimal kullanilabilirLimit = 0, bakiye = 0;

            if (CardRef > 0)
            {
                // Available limit = risk limit − (risk total − the two CSTCS risk totals). A null
                // limit counts as 0, and a null in any part of the subtraction makes that part 0.
                // Example: 100000 − (30000 − (5000 + 5000)) = 80000.
                kullanilabilirLimit = MyConnect.Instance.ExecuteScalar_Decimal(LogoCnn,
                $"SELECT ISNULL(ACCRISKLIMIT, 0) - ISNULL((ACCRISKTOTAL-(CSTCSCIRORISKTOTAL + CSTCSOWNRISKTOTAL)), 0) FROM LG_{LogoFirmaNo}_01_CLRNUMS WITH(NOLOCK)  WHERE CLCARDREF={CardRef}", CommandType.Text, 60, ref MyConnect.Instance.exp);

                // Balance = total debit − total credit over TOTTYP 1 rows of branches −1 and 0. A
                // positive value means debit exceeds credit.
                bakiye = MyConnect.Instance.ExecuteScalar_Decimal(LogoCnn, $"SELECT SUM (CTOT.DEBIT)-SUM (CTOT.CREDIT) FROM LV_{LogoFirmaNo}_01_CLTOTFIL CTOT WITH(NOLOCK) WHERE (CTOT.CARDREF = {CardRef}) AND (CTOT.MONTH_ >= 0) AND (CTOT.TOTTYP = 1) AND (CTOT.BRANCH IN (-1 ,0))", CommandType.Text, 60, ref MyConnect.Instance.exp);
            }

            // Item1 is the available limit and Item2 the balance.
            return new Tuple<decimal, decimal>(kullanilabilirLimit, bakiye);
        }


        /// <summary>
        /// Reads the order's date and currency type from the order header, then returns RATES2 for
        /// that currency type on that exact date. The order must exist: with no row, Rows[0]
        /// throws.
        /// </summary>
        public decimal LogoDovizKuru(int siparisID)
        {
            var dtSiparisBilgileri = MyConnect.Instance.ExecuteReader(clsGenel.MyConnect, $"SELECT FB.TARIH, FB.KUR FROM LANRERO_{clsGenel.User.firmaBilgileri.FirmaKodu}_SIPARIS_B AS FB  WHERE FB.ID = {siparisID}", CommandType.Text, 60, out MyConnect.Instance.exp);
            return MyConnect.Instance.ExecuteScalar_Decimal(LogoCnn, $"SELECT RATES2 FROM LG_EXCHANGE_{LogoFirmaNo}" +
                $" WHERE CRTYPE={dtSiparisBilgileri.Rows[0][1]._ToString()} AND EDATE=@DATE ", CommandType.Text, 60, ref MyConnect.Instance.exp,
                new MyConnect.KomutArgumanlari { Parametre = dtSiparisBilgileri.Rows[0][0]._ToDateTimeR(), ParametreAdi = "@DATE" });
        }


    }
}
