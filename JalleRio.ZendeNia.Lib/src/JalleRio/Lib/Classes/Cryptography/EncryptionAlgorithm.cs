namespace JalleRio.Lib.Classes.Cryptography
{
    /// <summary>
    /// Defines algorithm to use.
    /// </summary>
    public enum EncryptionAlgorithm
    {
        /// <summary>
        /// The des
        /// </summary>
        Des = 1,
        /// <summary>
        /// The RC2
        /// </summary>
        Rc2 = 2,
        /// <summary>
        /// The rijndael
        /// </summary>
        Rijndael = 3,
        /// <summary>
        /// The triple des
        /// </summary>
        TripleDes = 4
    }
}
