using System.IO;
using System.Security.Cryptography;

namespace JalleRio.Lib.Classes.Cryptography
{
    /// <summary>
    /// This class encrypts data with a new initialization vector on every call.
    /// </summary>
    class Encryptor
    {
        private readonly EncryptionAlgorithm algorithmID;

        public Encryptor(EncryptionAlgorithm algId)
        {
            this.algorithmID = algId;
        }

        /// <summary>
        /// The initialization vector of the last Encrypt call; Decryptor needs it.
        /// </summary>
        public byte[] IV { get; private set; }

        /// <summary>
        /// Encrypts the data with the key.
        /// </summary>
        public byte[] Encrypt(byte[] bytesData, byte[] bytesKey)
        {
            using (SymmetricAlgorithm algorithm = DecryptTransformer.CreateAlgorithm(this.algorithmID))
            {
                algorithm.Mode = CipherMode.CBC;
                algorithm.Key = bytesKey;
                algorithm.GenerateIV();
                this.IV = algorithm.IV;

                MemoryStream memStreamEncryptedData = new MemoryStream();
                using (CryptoStream encStream = new CryptoStream(memStreamEncryptedData, algorithm.CreateEncryptor(), CryptoStreamMode.Write))
                {
                    encStream.Write(bytesData, 0, bytesData.Length);
                    encStream.FlushFinalBlock();
                }
                return memStreamEncryptedData.ToArray();
            }
        }
    }
}
