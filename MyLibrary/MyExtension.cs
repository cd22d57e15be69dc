using System;
using System.Globalization;

namespace MyLibrary
{
    /// <summary>
    /// Lenient conversions for cells and other values. The "R" forms return a default
    /// (0, false, DateTime.MinValue) for null, DBNull or a value that does not convert.
    /// Text is read with the current culture, then with the invariant one.
    /// </summary>
    public static class MyExtension
    {
        private static bool Bos(object deger)
        {
            return deger == null || deger is DBNull;
        }

        private static bool SayiOku(string metin, out decimal sonuc)
        {
            metin = metin.Trim();
            return decimal.TryParse(metin, NumberStyles.Float, CultureInfo.CurrentCulture, out sonuc)
                || decimal.TryParse(metin, NumberStyles.Float, CultureInfo.InvariantCulture, out sonuc);
        }

        public static string _ToString(this object deger)
        {
            return Bos(deger) ? "" : deger.ToString();
        }

        public static bool _ToStringIsEmpty(this object deger)
        {
            return string.IsNullOrWhiteSpace(deger._ToString());
        }

        /// <summary>The decimal value rounded to the nearest integer (halves to even); 0 when it does not fit.</summary>
        public static int _ToIntegerR(this object deger)
        {
            try
            {
                return Convert.ToInt32(deger._ToDecimalR());
            }
            catch (OverflowException)
            {
                return 0;
            }
        }

        public static decimal _ToDecimalR(this object deger)
        {
            if (Bos(deger)) return 0;
            try
            {
                string metin = deger as string;
                if (metin == null) return Convert.ToDecimal(deger);
                decimal d;
                return SayiOku(metin, out d) ? d : 0;
            }
            catch
            {
                return 0;
            }
        }

        public static double _ToDoubleR(this object deger)
        {
            if (Bos(deger)) return 0;
            try
            {
                string metin = deger as string;
                if (metin == null) return Convert.ToDouble(deger);
                double d;
                metin = metin.Trim();
                if (double.TryParse(metin, NumberStyles.Float, CultureInfo.CurrentCulture, out d)
                    || double.TryParse(metin, NumberStyles.Float, CultureInfo.InvariantCulture, out d))
                    return d;
                return 0;
            }
            catch
            {
                return 0;
            }
        }

        /// <summary>true for true, a non-zero number, "True" or "1".</summary>
        public static bool _ToBooleanR(this object deger)
        {
            if (Bos(deger)) return false;
            if (deger is bool) return (bool)deger;
            string metin = deger as string;
            if (metin != null)
            {
                bool b;
                if (bool.TryParse(metin.Trim(), out b)) return b;
                decimal d;
                return SayiOku(metin, out d) && d != 0;
            }
            try
            {
                return Convert.ToDecimal(deger) != 0;
            }
            catch
            {
                return false;
            }
        }

        public static DateTime _ToDateTimeR(this object deger)
        {
            if (Bos(deger)) return DateTime.MinValue;
            if (deger is DateTime) return (DateTime)deger;
            DateTime t;
            string metin = deger.ToString();
            if (DateTime.TryParse(metin, CultureInfo.CurrentCulture, DateTimeStyles.None, out t)
                || DateTime.TryParse(metin, CultureInfo.InvariantCulture, DateTimeStyles.None, out t))
                return t;
            return DateTime.MinValue;
        }

        /// <summary>The date part (time 00:00:00).</summary>
        public static DateTime _ToDateTimeOnly(this object deger)
        {
            return deger._ToDateTimeR().Date;
        }
    }
}
