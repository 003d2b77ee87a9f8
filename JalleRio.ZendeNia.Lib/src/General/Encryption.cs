using JalleRio.Lib.Classes.Cryptography;
using System;
using System.Security.Cryptography;
using System.Text;

namespace JalleRio.ZendeNia.Lib.General
{
    /// <summary>
    /// Encrypts and decrypts text with TripleDES using the key set through Key, and produces MD5
    /// hex digests.
    /// </summary>
    public class Encryption
    {
        private string key = "";
        public string Key { set { key = value; } }

        public struct EncrypInformation
        {
            public string Text;
            public string VectorText;
        }

        public EncrypInformation Encrypt(string TextToEncrypt)
        {
            EncrypInformation e = new EncrypInformation();

            Encryptor enc = new Encryptor(EncryptionAlgorithm.TripleDes);

            // UTF-8 encoding keeps every character, so non-ASCII text survives a round trip.
            byte[] textdecrypt = Encoding.UTF8.GetBytes(TextToEncrypt);
            byte[] usekey = Encoding.ASCII.GetBytes(key);

            byte[] encrypted = enc.Encrypt(textdecrypt, usekey);

            e.Text = Convert.ToBase64String(encrypted);
            // The IV is returned next to the ciphertext. Decryp needs it to read the text back, so
            // both values must be stored together.
            e.VectorText = Encoding.GetEncoding(28591).GetString(enc.IV);

            return e;
       }


        public string Decryp(EncrypInformation EncrypInfo)
        {
            Decryptor dec = new Decryptor(EncryptionAlgorithm.TripleDes);

            // The IV must be turned back into bytes with the same Latin-1 encoding that Encrypt
            // used.
            dec.IV = Encoding.GetEncoding(28591).GetBytes(EncrypInfo.VectorText);
            byte[] usekey = Encoding.ASCII.GetBytes(key);

            byte[] original = dec.Decrypt(Convert.FromBase64String(EncrypInfo.Text), usekey);
            return Encoding.UTF8.GetString(original);
        }


        public static string ToMD5(string input)
        {
            // Create a new instance of the MD5CryptoServiceProvider object.
            MD5 md5Hasher = new MD5CryptoServiceProvider();

            // Convert the input string to a byte array and compute the hash.
            byte[] data = md5Hasher.ComputeHash(Encoding.UTF8.GetBytes(input));

            // Create a new Stringbuilder to collect the bytes
            // and create a string.
            StringBuilder sBuilder = new StringBuilder();

            // Loop through each byte of the hashed data 
            // and format each one as a hexadecimal string.
            for (int i = 0; i < data.Length; i++)
            {
                // The result is always 32 lowercase hex characters, two per hash byte.
                sBuilder.Append(data[i].ToString("x2"));
            }

            // Return the hexadecimal string.
            return sBuilder.ToString();
        }
    }
}
