using System;
using System.Security.Cryptography;
using System.Text;

namespace MeltaTor.BusinessObject.Manager.EncryptionDecryption
{
    /// <summary>
    /// Encrypts the values kept in the settings files. The same text always gives the same cipher text,
    /// because stored records are found by comparing cipher texts. The output is Base64, so it is safe in
    /// XML; null stays null.
    /// </summary>
    public static class Cryptography
    {
        private static readonly byte[] Key = SHA256.Create().ComputeHash(Encoding.UTF8.GetBytes("MeltaTor.BusinessObject.Settings"));
        private static readonly byte[] IV = MD5.Create().ComputeHash(Key);

        public static string EncryptText(string plain)
        {
            if (plain == null)
            {
                return null;
            }
            byte[] bytes = Encoding.UTF8.GetBytes(plain);
            using (var aes = Aes.Create())
            using (var encryptor = aes.CreateEncryptor(Key, IV))
            {
                return Convert.ToBase64String(encryptor.TransformFinalBlock(bytes, 0, bytes.Length));
            }
        }

        public static string DecryptText(string cipher)
        {
            if (cipher == null)
            {
                return null;
            }
            byte[] bytes = Convert.FromBase64String(cipher);
            using (var aes = Aes.Create())
            using (var decryptor = aes.CreateDecryptor(Key, IV))
            {
                return Encoding.UTF8.GetString(decryptor.TransformFinalBlock(bytes, 0, bytes.Length));
            }
        }
    }
}
