using System.Text;
using System.Runtime.InteropServices;

namespace JalleRio.ZendeNia.Win32.Professional
{
    /// <summary>
    /// P/Invoke declarations for the copy-protection library cm.dll, which must be found beside the
    /// executable or on the DLL search path. Functions return an int status.
    /// </summary>
    class CopyMinder
    {

        // Sets the location of where the copy protection dll needs to look for the ini files
        [DllImport("cm.dll", ExactSpelling = true, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Winapi, SetLastError = true)]
        public static extern int CM_SetPath(StringBuilder Path);

        // Calls the Copy Protection Dll and checks whether the program is valid to run
        [DllImport("cm.dll", ExactSpelling = true, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Winapi, SetLastError = true)]
        public static extern int CM_CheckProtection(int Options);

        // Gets the Product Serial of the Previously Executed Program
        [DllImport("cm.dll", ExactSpelling = true, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Winapi, SetLastError = true)]
        public static extern int CM_GetDid(StringBuilder did);

        // Seconds from 1-1-1970 0:0:0 (Integer, see kernel32.dll functions to translata)
        [DllImport("cm.dll", ExactSpelling = true, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Winapi, SetLastError = true)]
        public static extern int CM_GetExpiryDate(ref int expiry);

        // Returns the feature settings of the licence
        [DllImport("cm.dll", ExactSpelling = true, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Winapi, SetLastError = true)]
        public static extern int CM_GetFeatures(ref int features);

        // retrieves the number of local executions left
        [DllImport("cm.dll", ExactSpelling = true, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Winapi, SetLastError = true)]
        public static extern int CM_GetLocalExecsLeft(ref int localexecs);

        // retrieves the number of web executions left (proper licences only)
        [DllImport("cm.dll", ExactSpelling = true, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Winapi, SetLastError = true)]
        public static extern int CM_GetWebExecsLeft(ref int webexecs);

        // retrieves the next required convenient web access period
        [DllImport("cm.dll", ExactSpelling = true, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Winapi, SetLastError = true)]
        public static extern int CM_GetNextWebAccess(ref int nextaccess);

        // Returns the Product Code
        [DllImport("cm.dll", ExactSpelling = true, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Winapi, SetLastError = true)]
        public static extern int CM_GetProductCode(StringBuilder prodcode);

        // Returns the Product Key (clear text)
        [DllImport("cm.dll", ExactSpelling = true, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Winapi, SetLastError = true)]
        public static extern int CM_GetProductKeyA(StringBuilder prodkey);

        // Check if it is a tria installation
        [DllImport("cm.dll", ExactSpelling = true, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Winapi, SetLastError = true)]
        public static extern int CM_IsItTrial(ref int trial); // 1 = trial, 0= real!

        // Closes a network user session
        [DllImport("cm.dll", ExactSpelling = true, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Winapi, SetLastError = true)]
        public static extern int CM_EndNetworkUser();

        // Variation #1 of protection alg

        // Calls the Copy Protection Dll and checks whether the program is valid to run
        // returns 0 if valid
        [DllImport("cm.dll", ExactSpelling = true, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Winapi, SetLastError = true)]
        public static extern int CM_CheckProtectionAlg1(int options, int[] algVars, ref int algResult);
        /*
        where
        option as defined below

        algVars  is a packed array of 4 integers

        algResult on return will contain (((algVars[0] + algVars[1]) * algVars[2]) + algVars[3])

        */


        /////// Options for the function checkprotection /////////////////////
        public class CheckProtectionOptions
        {
            /// <summary>
            /// Option bits; the values are powers of two and can be combined with bitwise OR.
            /// </summary>
            public const short CopyMinderDefault = 0;     // as normal - do all the normal things
            public const short ForceWebAccess = 1;     // perform a web access
            public const short NoExecCheck = 2;     // don't check the number of executions on web accesses
            public const short NoExpiryCheck = 4;     // don't check the expiry date
            public const short NoNewNetUser = 8;     // don't claim another network user if given an option

        }   
    }
}
