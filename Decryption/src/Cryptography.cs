/*
 * Decrypts data produced by an additive byte keystream and converts between hex text and bytes.
 * DecryptFromByteArray takes a keystream from MD5Pass keyed by the password and the fixed salt
 * "1234", and uses it to decode the first four bytes into a per-message salt. It then builds a
 * second keystream from the same password and that salt, decodes the remaining bytes with it, and
 * reads them as UTF-8. The hex helpers wrap SoapHexBinary, and callers use them to turn stored hex
 * strings into the byte arrays this decoder expects.
 */
using System;
using System.Text;
using System.Runtime.Remoting.Metadata.W3cXsd2001;

namespace Decryption
{
    public class Cryptography
    {
        private enum EncryptionFormat
        {
            String,
            Digits,
            Hex
        }

        /// <summary>
        /// Returns "" for null input, fewer than four bytes, or an empty password, so callers can
        /// treat "" as "could not decode".
        /// </summary>
        public static string DecryptFromByteArray(Byte[] encBytes, string password) {

            if (encBytes == null || encBytes.Length < 4 || string.IsNullOrEmpty(password))
                return "";

            Byte[] encPwBytes = new Byte[4];

            MD5Pass md5pass = new MD5Pass(password, "1234");

            for (int i = 0; i < encPwBytes.Length; i++)
            {
                // The subtraction runs in int and only the low byte is kept, so it wraps modulo
                // 256: 0x05 minus 0x10 gives -11, whose low byte is 0xF5.
                int encodedChar = encBytes[i] - md5pass.GetNext();
                encPwBytes[i] = BitConverter.GetBytes(encodedChar)[0];
            }

            // Encoding.ASCII turns any recovered byte above 127 into '?' here, so the salt can
            // differ from the raw decoded bytes.
            md5pass = new MD5Pass(password, System.Text.Encoding.ASCII.GetString(encPwBytes));

            encBytes = ExcludeFromLeft(encBytes, encPwBytes.Length);

            // dataBytes is the same array as encBytes, so bytes are decoded in place; each one is
            // read before it is overwritten.
            Byte[] dataBytes = encBytes;

            for (int i = 0; i < encBytes.Length; i++)
            {
                int encodedChar = encBytes[i] - md5pass.GetNext();
                dataBytes[i] = BitConverter.GetBytes(encodedChar)[0];
            }

            return System.Text.Encoding.UTF8.GetString(dataBytes);
        }

        public static byte[] GetBytesFromHexString(string value)
        {
            SoapHexBinary shB = new SoapHexBinary();

            try
            {
                // Unparsable input is swallowed, and the default-constructed instance's Value is
                // returned instead.
                shB = SoapHexBinary.Parse(value);
            }
            catch (Exception) { }

            return shB.Value;
        }

        public static string GetHexStringFromBytes(byte[] value)
        {
            return new SoapHexBinary(value).ToString();
        }

        private static Byte[] Combine(Byte[] first, Byte[] second)
        {
            Byte[] ret = new Byte[first.Length + second.Length];
            Buffer.BlockCopy(first, 0, ret, 0, first.Length);
            Buffer.BlockCopy(second, 0, ret, first.Length, second.Length);
            return ret;
        }

        /// <summary>
        /// count must not exceed b.Length, or the new array's size goes negative.
        /// </summary>
        private static Byte[] ExcludeFromLeft(Byte[] b, int count)
        {
            Byte[] newArr = new Byte[b.Length - count];
            Buffer.BlockCopy(b, count, newArr, 0, newArr.Length);
            return newArr;
        }
    }
}
