/*
 * Provides string-in, string-out encryption helpers. RSA encryption and the Triple DES MAC turn
 * their binary output into text through a private 5-bits-per-character alphabet, and RSA
 * decryption reverses that with Decode. DES string encryption uses Base64 instead, and it derives
 * both its key and its IV from a UTF-8 key string through ResizeBytesArray. Decrypt and
 * DecryptString return an empty string for some failures rather than throwing.
 */
using System;
using System.Security.Cryptography;
using System.Text;
using System.IO;

namespace pelveRio
{
    internal class oggEncrypt
    {
        private static char[] cset = { '2', '3', '4', '5', '6', '7',
                                       '8', '9', 'A', 'B', 'C', 'D',
                                       'E', 'F', 'G', 'H', 'J', 'K',
                                       'L', 'M', 'N', 'P', 'Q', 'R',
                                       'S', 'T', 'U', 'V', 'W', 'X',
                                       'Y', 'Z'                     }; 

        public static void CreateKeys(out string publicKey, out string privateKey)
        {
            // A 384-bit modulus gives 48-byte ciphertexts, and with PKCS#1 v1.5 padding it limits
            // the plaintext to 48 - 11 = 37 UTF-8 bytes.
            RSACryptoServiceProvider rsa = new RSACryptoServiceProvider(384);

            publicKey  = rsa.ToXmlString(false);
            privateKey = rsa.ToXmlString(true);
        }
        public static string Encrypt(string str, string publicKey)
        {
            RSACryptoServiceProvider rsa = new RSACryptoServiceProvider();
            rsa.FromXmlString(publicKey);

            byte[] buInput = Encoding.UTF8.GetBytes(str);
            // With false as the second argument, PKCS#1 v1.5 padding is used, so Decrypt must also
            // pass false.
            byte[] buReturn = rsa.Encrypt(buInput, false);

            return Encode(buReturn);
        }
        /// <summary>
        /// Reads the bits of each byte least significant first and packs them into 5-bit groups,
        /// also least significant first, emitting one alphabet character per group. For example,
        /// the single byte 0xFF gives 31 ('Z') after five bits and 7 ('9') for the last three,
        /// which yields "Z9".
        /// </summary>
        private static string Encode(byte[] bs)
        {
            string ret = string.Empty;
            int temp = 0;
            int n = 0;
            int b;

            for (int i = 0; i < bs.Length * 8; i++)
            {
                n = (i - i % 8) / 8;
                b = (bs[n] >> (i % 8)) & 1;
                temp |= (b << (i % 5));

                if (((i + 1) % 5) == 0)
                {
                    ret += cset[temp];
                    temp = 0;
                }
            }
            // This trailing character is always appended, even when the bit count is a multiple of
            // 5 and temp is 0, so the output has floor(bits/5) + 1 characters. For example, a
            // 48-byte RSA block produces 77 characters.
            ret = ret + cset[temp];
            return ret;

        }
        private static byte[] Decode(string str)
        {
            // The output length is floor(characters × 5 / 8), so the padding bits from the
            // trailing character are dropped. For example, 77 characters give 385 bits and
            // therefore 48 bytes.
            byte[] buReturn = new byte[(str.Length * 5 - str.Length * 5 % 8) / 8];
            int n, pos;
            int bynNum = 0;
            byte[] testdata;

            for (int i = 0; i < buReturn.Length; i++)
                buReturn[i] = 0;

            // A character outside the alphabet contributes no bits but still takes its 5-bit
            // position, so the bits of every later character keep their place.
            for (int i = 0; i < str.Length; i++)
                for (int c = 0; c < 32; c++)
                    if (str[i] == cset[c])
                        for (int t = 0; t < 5; t++)
                        {
                            pos = i * 5 + t;
                            n = (pos - pos % 8) / 8;
                            if (n < buReturn.Length)
                            {
                                bynNum = (c >> t) & 1;
                                bynNum <<= pos % 8;
                                bynNum = buReturn[n] | bynNum;
                                // The OR result is an int, and only the first byte from
                                // BitConverter is kept. On little-endian platforms this is the low
                                // byte, which holds the new bit.
                                testdata = BitConverter.GetBytes(bynNum);
                                buReturn[n] = testdata[0];
                            }
                        }

            return buReturn;
        }
        public static string Decrypt(string str, string privateKey)
        {
            RSACryptoServiceProvider rsa = new RSACryptoServiceProvider();
            rsa.FromXmlString(privateKey);

            byte[] buInput = Decode(str);
            try
            {
                byte[] buReturn = rsa.Decrypt(buInput, false);
                return Encoding.UTF8.GetString(buReturn);
            }
            catch (CryptographicException)
            {
                // A ciphertext that does not fit the private key or its padding yields an empty
                // string rather than an exception.
                return string.Empty;
            }
        }
        public static string cryptoMAC(string str, string key)
        {
            // The UTF-8 bytes of the key string are used directly as the Triple DES key, so the
            // key's encoded length must be a valid Triple DES key size.
            MACTripleDES des = new MACTripleDES(Encoding.UTF8.GetBytes(key));

            byte[] buInput  = Encoding.UTF8.GetBytes(str);
            byte[] buReturn = des.ComputeHash(buInput);
            // The 8-byte MAC is 64 bits and is encoded as 13 characters.
            return Encode(buReturn);
        }

        public static string EncryptString(string str, string key)
        {
            byte[] buInput = Encoding.UTF8.GetBytes(str);

            // Create a DES object
            DESCryptoServiceProvider DES       = new DESCryptoServiceProvider();
            byte[] buKey                       = Encoding.UTF8.GetBytes(key); 

            // Fit the key bytes to the key and IV sizes
            DES.Key                            = ResizeBytesArray(buKey, DES.Key.Length);
            // Key and IV are resized from the same key bytes, so the IV equals the key.
            // DecryptString has to derive them the same way.
            DES.IV                             = ResizeBytesArray(buKey, DES.IV.Length);
            // Create a MemoryStream
            MemoryStream ms                    = new MemoryStream();

            // Create an encryption Stream
            ICryptoTransform DESEncrypt        = DES.CreateEncryptor();
            CryptoStream encStream             = new CryptoStream(ms, DESEncrypt, CryptoStreamMode.Write);
            encStream.Write(buInput, 0, buInput.Length);
            // FlushFinalBlock writes the final padded block, and it must run before ToArray or the
            // last block would be missing.
            encStream.FlushFinalBlock();

            // Get the Encrypted MemoryStream
            byte[] buReturn = ms.ToArray();

            // Clean up
            encStream.Close();
            ms.Close();

            // Convert to Base64 so we can save and transmit more easily over normal text
            return Convert.ToBase64String(buReturn);
        }

        public static string DecryptString(string str, string key)
        {
            // Create a DES object
            DESCryptoServiceProvider DES      = new DESCryptoServiceProvider();
            byte[] buKey                      = Encoding.UTF8.GetBytes(key); 

            // Fit the key bytes to the key and IV sizes
            DES.Key                           = ResizeBytesArray(buKey, DES.Key.Length);
            DES.IV                            = ResizeBytesArray(buKey, DES.IV.Length);

            byte[] buInput;

            // Convert our Base64 back to a byte array
            try
            {
                buInput = Convert.FromBase64String(str);
            }
            catch (FormatException)
            {
                // Only invalid Base64 is caught here. A wrong key or damaged data still throws
                // when the stream is read.
                return string.Empty;
            }

            // Create a MemoryStream to read the encrypted value
            MemoryStream ms = new MemoryStream(buInput);

            // Create the decryption Stream
            ICryptoTransform DESDecrypt    = DES.CreateDecryptor();
            CryptoStream decStream         = new CryptoStream(ms, DESDecrypt, CryptoStreamMode.Read);
            StreamReader sr                = new StreamReader(decStream, Encoding.UTF8);
                                  
            // Read the plain string from the StreamReader
            string strReturn = sr.ReadToEnd();

            // Clean up
            sr.Close();
            decStream.Close();
            ms.Close();
            
            return strReturn;
        }

        /// <summary>
        /// Shorter input is zero-padded to newSize. Longer input is XOR-folded round-robin, so with
        /// 10 bytes folded into 8, bytes 8 and 9 are XORed into positions 0 and 1.
        /// </summary>
        private static byte[] ResizeBytesArray(byte[] bytes, int newSize)
        {
            byte[] newBytes = new byte[newSize];

            // If the new array is larger than the current string,
            // just copy the bytes over.
            if (bytes.Length <= newSize)
            {
                for (int i=0; i<bytes.Length; i++)
                    newBytes[i] = bytes[i];
            }
                // Else if the new array is smaller than this string,
                // we must loop though the bytes of this array, using 
                // XOR to combine the values.
            else
            {
                int j = 0;
                for (int i=0; i<bytes.Length; i++)
                {
                    newBytes[j++] ^= bytes[i];
                    if (j >= newBytes.Length) j = 0;
                }
            }
            return newBytes;
        }

        public static string getKey()
        {
            double pi = 1.93482;
            // double.ToString follows the current culture, so the decimal separator, and therefore
            // the resulting key string, can differ between machines.
            return Convert.ToBase64String(Encoding.UTF32.GetBytes(pi.ToString()));
        }
    }
}
