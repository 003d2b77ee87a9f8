using System.IO;
using System.Text;
using System.Security.Cryptography;

namespace JalleRio.Lib.Classes.Checksum
{
    /// <summary>
    /// This class calculates the MD5 Checksum of a file.
    /// </summary>
    public class MD5Checksum
    {
        /// <summary>
        /// Gets a string that contains the error info of the last failed call.
        /// </summary>
        public static string ErrorMessage = string.Empty;

        /// <summary>
        /// Gets the MD5 checksum of a given file.
        /// Set ErrorMessage to the error info if the result is false.
        /// </summary>
        /// <param name="Filename">The file to check.</param>
        /// <param name="MD5Code">Returns the MD5 checksum.</param>
        /// <returns></returns>
        public static bool GetMD5OfFile(string Filename, out string MD5Code)
        {
            MD5Code = string.Empty;

            if (!File.Exists(Filename))
            {
                ErrorMessage = "Bestand niet gevonden.";
                return false;
            }

            MD5CryptoServiceProvider provider = new MD5CryptoServiceProvider();
            byte[] hash;
            // FileShare.Read lets other readers open the file but refuses writers. Read errors
            // propagate as exceptions instead of returning false.
            using (FileStream fs = new FileStream(Filename, FileMode.Open, FileAccess.Read, FileShare.Read, 8192))
            {
                hash = provider.ComputeHash(fs);
                fs.Close();
            }

            StringBuilder sb = new StringBuilder();
            foreach (byte b in hash)
            {
                // "X2" gives two uppercase hex digits per byte, so the 16-byte hash becomes 32
                // characters; 0x0A becomes "0A".
                sb.Append(string.Format("{0:X2}", b));
            }
            MD5Code = sb.ToString();
            return true;
        }
    }
}
