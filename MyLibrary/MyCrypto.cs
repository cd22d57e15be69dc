using System;
using System.Security.Cryptography;
using System.Text;

namespace MyLibrary
{
    public class MyCrypto
    {
        private static readonly Lazy<MyCrypto> lazy = new Lazy<MyCrypto>(() => new MyCrypto());
        public static MyCrypto Instance { get { return lazy.Value; } }

        private MyCrypto() { }

        /// <summary>
        /// Decrypts base64 AES-256-CBC text (PKCS7) with key = SHA256(UTF8(anahtar)) and
        /// IV = MD5(UTF8(anahtar)); "" when the text does not decrypt. Made with:
        /// printf '%s' TEXT | openssl enc -aes-256-cbc -base64 -A -K $(printf '%s' KEY | sha256sum | cut -c1-64) -iv $(printf '%s' KEY | md5sum | cut -c1-32)
        /// </summary>
        public string SifreyiCoz(string sifreliMetin, string anahtar)
        {
            try
            {
                byte[] anahtarBaytlari = Encoding.UTF8.GetBytes(anahtar ?? "");
                using (SHA256 sha = SHA256.Create())
                using (MD5 md5 = MD5.Create())
                using (Aes aes = Aes.Create())
                {
                    aes.Mode = CipherMode.CBC;
                    aes.Padding = PaddingMode.PKCS7;
                    aes.Key = sha.ComputeHash(anahtarBaytlari);
                    aes.IV = md5.ComputeHash(anahtarBaytlari);
                    byte[] sifreli = Convert.FromBase64String(sifreliMetin.Trim());
                    using (ICryptoTransform cozucu = aes.CreateDecryptor())
                        return Encoding.UTF8.GetString(cozucu.TransformFinalBlock(sifreli, 0, sifreli.Length));
                }
            }
            catch
            {
                return "";
            }
        }
    }
}
