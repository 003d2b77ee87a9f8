using System;
using System.Security.Cryptography;

namespace JalleRio.Lib.Classes.Cryptography
{
    /// <summary>
    /// Creates the decrypting transform of the chosen algorithm.
    /// </summary>
    class DecryptTransformer
    {
        private readonly EncryptionAlgorithm algorithmID;
        private byte[] initVec;

        public DecryptTransformer(EncryptionAlgorithm deCryptId)
        {
            this.algorithmID = deCryptId;
        }

        /// <summary>
        /// Sets the initialization vector used by the next transform.
        /// </summary>
        public byte[] IV
        {
            set
            {
                this.initVec = value;
            }
        }

        /// <summary>
        /// Returns the decryptor for the key and the IV set before.
        /// </summary>
        public ICryptoTransform GetCryptoServiceProvider(byte[] bytesKey)
        {
            SymmetricAlgorithm algorithm = CreateAlgorithm(this.algorithmID);
            algorithm.Mode = CipherMode.CBC;
            return algorithm.CreateDecryptor(bytesKey, this.initVec);
        }

        /// <summary>
        /// The algorithm that belongs to the id.
        /// </summary>
        internal static SymmetricAlgorithm CreateAlgorithm(EncryptionAlgorithm algorithmID)
        {
            switch (algorithmID)
            {
                case EncryptionAlgorithm.Des:
                    return DES.Create();
                case EncryptionAlgorithm.Rc2:
                    return RC2.Create();
                case EncryptionAlgorithm.Rijndael:
                    return Rijndael.Create();
                case EncryptionAlgorithm.TripleDes:
                    return TripleDES.Create();
                default:
                    throw new CryptographicException("Algorithm ID '" + algorithmID + "' not supported.");
            }
        }
    }
}
