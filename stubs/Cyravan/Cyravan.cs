// Stand-in for the Cyravan protection library (CYRAVANEncryption.dll and CyravanMagicPlan.dll) that
// MagicForms.CreateConnection calls to obtain the two database passwords:
//   vmpPass = objProtect.DecryptURL(objLicPlan.getPlanName("<PLAN_KEY>")).Split('~')
// Only the members the program calls are here. The protected text is kept in the program's appSettings;
// the decoding is a real reversible one: URL-safe Base64 of the UTF-8 text XOR-ed with the secret key bytes.
// To produce a protected text: Base64Url(Xor(UTF8("<vmp password>~<vmpsys password>"), UTF8(secret key))).
using System;
using System.Configuration;
using System.Text;

namespace CYRAVANEncryption
{
    public class clsProtect
    {
        /// <summary>The secret key the protected texts were encoded with.</summary>
        public string SecretKey { get; set; }

        /// <summary>Decodes a protected text: URL-safe Base64, then XOR with the secret key bytes.</summary>
        public string DecryptURL(string text)
        {
            if (string.IsNullOrEmpty(text))
                return string.Empty;
            if (string.IsNullOrEmpty(SecretKey))
                throw new InvalidOperationException("clsProtect.SecretKey is not set.");

            string b64 = text.Trim().Replace('-', '+').Replace('_', '/');
            switch (b64.Length % 4)
            {
                case 2: b64 += "=="; break;
                case 3: b64 += "="; break;
            }
            byte[] data = Convert.FromBase64String(b64);
            byte[] key = Encoding.UTF8.GetBytes(SecretKey);
            for (int i = 0; i < data.Length; i++)
                data[i] ^= key[i % key.Length];
            return Encoding.UTF8.GetString(data);
        }
    }
}

namespace CyravanMagicPlan
{
    public class clsMagicPlan
    {
        /// <summary>The protected text stored under the key in the program's appSettings.</summary>
        public string getPlanName(string key)
        {
            string value = ConfigurationManager.AppSettings[key];
            if (value == null)
                throw new ConfigurationErrorsException("appSettings has no entry '" + key + "'.");
            return value;
        }
    }
}
