/*
 * Hashes UTF-8 text with MD5, returning the 16 raw bytes or 32 uppercase hex characters, and null
 * for null input. Each instance reuses one provider and one StringBuilder across calls.
 */
using System.Security.Cryptography;
using System.Text;

namespace Decryption
{
    internal class MD5HashGenerator
    {
        UTF8Encoding encoding = new UTF8Encoding();
        MD5CryptoServiceProvider md5HashProvider = new MD5CryptoServiceProvider();
        StringBuilder stringBuilder = new StringBuilder("");

        public byte[] GetAsByteArray(string phrase)
        {
            if (phrase == null)
                return null;

            return md5HashProvider.ComputeHash(encoding.GetBytes(phrase));
        }

        public string GetAsHexString(string phrase)
        {
            if (phrase == null)
                return null;

            byte[] hashBytes = md5HashProvider.ComputeHash(encoding.GetBytes(phrase));

            return ByteArrayToHexString(hashBytes);
        }

        private string ByteArrayToHexString(byte[] inputArray)
        {
            if (inputArray == null)
                return null;

            // The builder is shared between calls, so it must be emptied before it is reused.
            stringBuilder.Clear();

            for (int i = 0; i < inputArray.Length; i++)
                stringBuilder.Append(inputArray[i].ToString("X2"));

            return stringBuilder.ToString();
        }
    }
}
