/*
 * Produces a keystream that depends only on the password and salt. Each byte is a password-hash
 * byte plus a salt byte, truncated to 8 bits. The salt cycles every four bytes. After all 16 hash
 * bytes are used, the hash is recomputed from the original password plus text taken from the old
 * hash's upper half.
 */
using System;
using System.Text;

namespace Decryption
{
    internal class MD5Pass
    {
        const int pwPartToAppendLength = 8;
        const int pwHashLength = 16;

        string originalPw;

        MD5HashGenerator md5HashGenerator = new MD5HashGenerator();
        StringBuilder stringBuilder = new StringBuilder("");

        public SaltGenerator SaltGenerator
        {
            get
            {
                return saltGenerator;
            }
        }

        SaltGenerator saltGenerator;

        byte[] hashedPw;

        int index;

        public MD5Pass(string passwort, string salt)
        {
            this.originalPw = passwort;
            this.saltGenerator = new SaltGenerator(salt);
            UpdatePwHash(passwort);
        }

        private void UpdatePwHash(string password)
        {
            this.index = 0;
            this.hashedPw = this.md5HashGenerator.GetAsByteArray(password);
        }

        public byte GetNext()
        {
            // The sum can reach 510 and only its low byte is returned: 200 + 100 = 300 yields 44.
            int sPlusH = this.hashedPw[this.index] + this.saltGenerator.GetNext();
            ++index;

            if(index >= pwHashLength)
            {
                // GetPwPartToAppend must read the old hashedPw before UpdatePwHash replaces it and
                // resets index.
                string pwToHash = this.originalPw + this.GetPwPartToAppend();
                UpdatePwHash(pwToHash);
            }

            return BitConverter.GetBytes(sPlusH)[0];
        }

        private string GetPwPartToAppend()
        {
            stringBuilder.Clear();
            
            // Bytes 8 to 15 are written as plain decimal numbers with no separator, so 7 then 200
            // gives "7200".
            for (int i = pwPartToAppendLength; i < pwHashLength; ++i)
                this.stringBuilder.Append(this.hashedPw[i].ToString());

            return stringBuilder.ToString();
        }
    }
}
