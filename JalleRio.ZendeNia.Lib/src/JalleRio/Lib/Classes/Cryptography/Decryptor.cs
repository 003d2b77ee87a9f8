using System;
using System.IO;
using System.Security.Cryptography;

namespace JalleRio.Lib.Classes.Cryptography
{
    /// <summary>
    /// This class decyrpts data.
    /// </summary>
    class Decryptor
    {
        private DecryptTransformer transformer = default;
        /// <summary>
        /// It stays null until IV is set. It is handed to the transformer on every Decrypt call, so
        /// a new IV applies from the next call.
        /// </summary>
        private byte[] initVec = default;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="algId"></param>
        public Decryptor(EncryptionAlgorithm algId)
        {
            this.transformer = new DecryptTransformer(algId);
        }

        /// <summary>
        /// This method decrypts an array of bytes.
        /// </summary>
        /// <param name="bytesData">An array of bytes to decrypt.</param>
        /// <param name="bytesKey">The key to decrypt the data.</param>
        /// <returns></returns>
        public byte[] Decrypt(byte[] bytesData, byte[] bytesKey)
        {
            //Create a memory stream to receive the decrypted data.
            MemoryStream msRead = new MemoryStream();
            //Create a decryptor with the initialization vector.
            this.transformer.IV = initVec;
            // The key is supplied per call; only the IV is kept between calls.
            ICryptoTransform desdecrypt = this.transformer.GetCryptoServiceProvider(bytesKey);
            //Create crypto stream that decrypts the written bytes.
            CryptoStream encStream = new CryptoStream(msRead, desdecrypt, CryptoStreamMode.Write);
            try
            {
                // In write mode, ciphertext goes in and plaintext collects in msRead.
                encStream.Write(bytesData, 0, bytesData.Length);
            }
            catch (Exception ex)
            {
                // Only the original exception's message is kept in the new exception.
                throw new Exception("Error while writing encrypted data to the stream: \n" + ex.Message);
            }
            // This processes the last block and its padding; without it, the end of the plaintext
            // would be missing from msRead. It runs outside the try, so its exceptions are not
            // wrapped.
            encStream.FlushFinalBlock();

            //Close the streams.
            encStream.Close();

            // MemoryStream.ToArray still works after the stream has been closed.
            return msRead.ToArray();
        }

        /// <summary>
        /// Sets the initialization vector.
        /// </summary>
        public byte[] IV
        {
            set
            {
                this.initVec = value;
            }
        }
    }
}
