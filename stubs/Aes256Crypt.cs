// Stand-in for the Aes256CryptCsharp package (not served by NuGet): AES-256 text encryption.
// The key is the SHA-256 of the key text; the random IV is kept in front of the cipher text and
// the whole is written as Base64.
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace Aes256CryptCsharp
{
    public class Aes256Crypt
    {
        private readonly byte[] key;

        public Aes256Crypt(string key)
        {
            using (var sha = SHA256.Create()) this.key = sha.ComputeHash(Encoding.UTF8.GetBytes(key));
        }

        public string EncryptString(string plainText)
        {
            using (var aes = Aes.Create())
            {
                aes.Key = key;
                aes.GenerateIV();
                using (var output = new MemoryStream())
                {
                    output.Write(aes.IV, 0, aes.IV.Length);
                    using (var crypto = new CryptoStream(output, aes.CreateEncryptor(), CryptoStreamMode.Write))
                    {
                        byte[] data = Encoding.UTF8.GetBytes(plainText);
                        crypto.Write(data, 0, data.Length);
                    }
                    return Convert.ToBase64String(output.ToArray());
                }
            }
        }

        public string DecryptString(string cipherText)
        {
            byte[] data = Convert.FromBase64String(cipherText);
            using (var aes = Aes.Create())
            {
                aes.Key = key;
                byte[] iv = new byte[aes.BlockSize / 8];
                Array.Copy(data, iv, iv.Length);
                aes.IV = iv;
                using (var crypto = new CryptoStream(new MemoryStream(data, iv.Length, data.Length - iv.Length), aes.CreateDecryptor(), CryptoStreamMode.Read))
                using (var reader = new StreamReader(crypto, Encoding.UTF8))
                    return reader.ReadToEnd();
            }
        }
    }
}
