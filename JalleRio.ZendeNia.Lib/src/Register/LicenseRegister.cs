/*
 * Holds a process-wide registration flag. Register hashes the assembly's public key, fixed bytes,
 * the UTF-32 encoded name and a trailing byte with SHA-256, and sets the flag when the hex digest
 * equals the given key. IsRegistered reports the flag and shows a FormNotRegistered dialog when it
 * is false.
 */
using JalleRio.Lib.Classes.LicenseRegister;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;

namespace JalleRio.ZendeNia.Lib.Register
{
    public class LicenseRegister
    {
        internal static bool _isRegistered = false;
        /// <summary>
        /// The modal dialog appears on every call while unregistered, so each failing check blocks
        /// until the dialog is closed.
        /// </summary>
        internal static bool IsRegistered()
        {
            if (_isRegistered) { return true; }
            FormNotRegistered f = new FormNotRegistered();
            f.ShowDialog();
            return false;
        }


        private static string RegKeyToCheck = string.Empty;
        public static void Register(string Name, string RegistryKey)
        {
            List<byte> tocheckStr = new List<byte>();
            tocheckStr.AddRange(Assembly.GetAssembly(typeof(LicenseRegister)).GetName().GetPublicKey());
            tocheckStr.AddRange(new byte[] { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 });
            tocheckStr.AddRange(Encoding.UTF32.GetBytes(Name));
            tocheckStr.AddRange(new byte[] { 0x3c }); // <
            SHA256Managed mm = new SHA256Managed();
            byte[] m = mm.ComputeHash(tocheckStr.ToArray());

            //Check registration code
            CheckRegCode(tocheckStr);

            // BitConverter gives uppercase hex pairs joined by dashes; once the dashes are
            // removed, this ordinal compare accepts only the exact 64-character uppercase digest.
            if (BitConverter.ToString(m).Replace("-", "") == RegistryKey)
            {
                // Registrated
                _isRegistered = true;
            }
            else
            {
                _isRegistered = false;
            }
        }

        private static void CheckRegCode(List<byte> checkingByte)
        {
            ;
        }
    }
}
