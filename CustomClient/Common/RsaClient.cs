using CustomClient.Utils;
using System;
using System.Security.Cryptography;
using System.Text;

namespace CustomClient.Common
{
    /// <summary>
    /// Encrypts a secret for the server with its RSA public key from the settings (RsaPublicKey).
    /// </summary>
    public static class RsaClient
    {
        public static string RSAEncrypt(string plain)
        {
            using (var rsa = new RSACryptoServiceProvider())
            {
                rsa.FromXmlString(ConfigHelper.GetAppConfig("RsaPublicKey"));
                return Convert.ToBase64String(rsa.Encrypt(Encoding.UTF8.GetBytes(plain), false));
            }
        }
    }
}
