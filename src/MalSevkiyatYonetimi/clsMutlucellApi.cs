/*
 * Sends one SMS text to a list of phone numbers by posting an XML document over HTTP, then turns
 * the endpoint's reply into a Turkish message for the user. SmsGonder reads the sender name, user
 * name and password from a parameter table, escapes values with xmlEncode, builds the "smspack"
 * XML and passes it to Post. Post sends the XML to the URL in the "SmsAdresi" app setting and
 * returns any exception as text, so an error in the send itself reaches callers as a string, not
 * an exception.
 */
using MyLibrary;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Net;
using System.Text;
using VALSAVIO.Genel;
using static MyLibrary.MyConnect;
namespace VALSAVIO.MalSevkiyatYonetimi
{
    public class clsMutlucellApi
    {
        #region Singleton
        /// <summary>
        /// Lazy creates one shared instance the first time Instance is read, and its default mode
        /// is thread-safe.
        /// </summary>
        private static readonly Lazy<clsMutlucellApi> Lazy = new Lazy<clsMutlucellApi>(() => new clsMutlucellApi());
        public static clsMutlucellApi Instance { get { return Lazy.Value; } }
        #endregion
        public clsMutlucellApi()
        {
             
        }

        public string SmsGonder(string mesaj, List<string> numaralar)
        {
            // The message text, sender name, login and password are escaped for the XML; the
            // numbers are inserted as they are.
            mesaj = xmlEncode(mesaj);

            string ka = "";

            string pwd = "";

            string org = "";

            // If the table has several rows, the last row's values win; if it has none, all three
            // stay empty and are still sent.
            foreach (DataRow item in MyConnect.Instance.ExecuteReader(clsGenel.MyConnect, "SELECT M_GONDERICI_ADI, M_KULLANICI_ADI, M_SIFRE FROM LANRERO_GENEL_PARAMETRELER", CommandType.Text, 60, out MyConnect.Instance.exp, new KomutArgumanlari[0]).Rows)
            {
                org = item[0]._ToString();

                ka = item[1]._ToString();

                pwd = item[2]._ToString();
            }

            string xml_post_string = "<?xml version=\"1.0\" encoding=\"UTF-8\"?>\n" +
        "<smspack ka=\"" + xmlEncode(ka) + "\" pwd=\"" + xmlEncode(pwd) + "\" org=\"" + xmlEncode(org) + "\" charset=\"turkish\" >\n" +
        "<mesaj>\n" +
        "<metin>" + mesaj + "</metin>\n" +
        "<nums>" + string.Join(",", numaralar) + "</nums>\n" +
        "</mesaj>\n" +
        "</smspack>";


            // Post's error text has no '$' and matches no code, so it is returned as it is.
            string result = Post(xml_post_string);
            // A reply containing '$' counts as success, and a known numeric code gets its message;
            // any other reply is returned unchanged.
            if (result.IndexOf('$') > -1)
                result = "MESAJINIZ GÖNDERİLMİŞTİR.";
            else if (result == "20")
                result = "Post edilen xml eksik veya hatalı.";
            else if (result == "21")
                result = "Kullanılan originatöre sahip değilsiniz.";
            else if (result == "22")
                result = "Kontörünüz yetersiz.";
            else if (result == "23")
                result = "Kullanıcı adı ya da parolanız hatalı.";
            else if (result == "24")
                result = "Şu anda size ait başka bir işlem aktif.";
            else if (result == "25")
                result = "SMSC Stopped (Bu hatayı alırsanız, işlemi 1-2 dk sonra tekrar deneyin).";
            else if (result == "30")
                result = "Hesap Aktivasyonu sağlanmamış.";


            return result;
        }
        private string Post(string sms)
        {
            try
            {
                using (var myWebClient = new WebClient())
                {
                    myWebClient.Headers.Add("Content-Type", "text/xml; charset=UTF-8");
                    var requestHTML = UTF8Encoding.UTF8.GetBytes(sms);
                    // UploadData throws on an HTTP error status or a network failure, and the
                    // catch below turns that into the returned text.
                    byte[] responseArray = myWebClient.UploadData(System.Configuration.ConfigurationManager.AppSettings["SmsAdresi"], "POST", requestHTML);
                    return Encoding.UTF8.GetString(responseArray);
                }
            }
            catch (Exception ex)
            {
                return "TELEFON MESAJI GÖNDERMEDE HATA: " + ex.Message;
            }
        }

        private static string xmlEncode(string s)
        {
            // Ampersand must be escaped first; otherwise the "&" inside the entities added by the
            // later replacements would be escaped again, e.g. "<" would end up as "&amp;lt;".
            s = s.Replace("&", "&amp;");
            // For example, "a<b & c" becomes "a<b &amp; c" after the first step and "a&lt;b &amp;
            // c" after this one.
            s = s.Replace("<", "&lt;");
            s = s.Replace(">", "&gt;");
            s = s.Replace("'", "&apos;");
            s = s.Replace("\"", "&quot;");
            return s;
        }
    }
}
