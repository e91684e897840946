using System;
using System.Text;

namespace Decryption
{
    /// <summary>
    /// Supplies salt bytes for MD5Pass, cycling through four of them.
    /// </summary>
    internal class SaltGenerator
    {
        public const int SaltLength = 4;
        public const string DefaultSalt = "1234";    
        
        int index;

        byte[] bytes = new byte[SaltLength];  

        public SaltGenerator(string saltStr)
        {
            // A null salt or one not exactly four characters long gets four random bytes from 0 to
            // 127 instead, different for each instance.
            if (saltStr == null || saltStr.Length != SaltLength)
            {
                Random rnd = new Random();
                for (int i = 0; i < SaltLength; ++i)
                    this.bytes[i] = (byte)rnd.Next(128);
            }
            else
                this.bytes = Encoding.ASCII.GetBytes(saltStr);
        }

        public byte GetNext()
        {
            byte b = this.bytes[this.index];
            this.index += 1;
            // The index wraps back to 0 after 3.
            if (this.index >= SaltLength)
                this.index = 0;
            return b;
        }

        public override string ToString()
        {
            return Encoding.ASCII.GetString(this.bytes);
        }
        public byte[] ToByteArray()
        {
            return this.bytes;
        }
    }
}
