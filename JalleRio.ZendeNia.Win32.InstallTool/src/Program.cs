/*
 * Prepares or removes per-user settings for the applications whose config files sit beside this
 * tool, with the first command-line argument choosing the action. Install creates the settings
 * folder under local application data and rewrites its user.config so type references match this
 * build's version. It then retargets two application config files to a newer framework and
 * switches off three display options in an ini file found through a Path= entry. Uninstall deletes
 * that settings folder. Both actions end by clearing a temp folder, and each runs on a pool thread
 * while Main polls for completion.
 */
using System;

using System.Reflection;
using System.Windows.Forms;
using System.IO;
using System.Text;


namespace JalleRio.ZendeNia.Win32.InstallTool
{
    class Program
    {
        /// <summary>
        /// Read once at type load; RenameConfig writes it into each 6.1.x or 6.2.x assembly version
        /// it finds.
        /// </summary>
        private static String NewVersion = Application.ProductVersion;

        /// <returns>0 if ok</returns>
        static int Main(string[] args)
        {
            Console.WriteLine("JalleRio InstallTool for PELLAREL AudioDownloadTool v{0}", NewVersion);
            Console.WriteLine(string.Format("(c) {0} JalleRio, https://www.vendor.example", DateTime.Now.Year));
            Console.WriteLine();
            // Only the argument count is checked, and any count other than two or three yields -1.
            // An unknown verb still falls through to return 0, and arguments after the first are
            // never read.
            if (args.Length != 2 && args.Length !=3)
            {
                return -1;
            }
            try
            {
                if (args[0].Equals("install"))
                {
                    // The verb runs through a delegate's BeginInvoke and is polled every 10 ms.
                    // EndInvoke is never called, so an exception thrown inside Install does not
                    // reach the catch below.
                    IAsyncResult X = (new MethodInvoker(Install)).BeginInvoke(null, null);
                    while (!X.IsCompleted) System.Threading.Thread.Sleep(10);
                }
                if (args[0].Equals("uninstall"))
                {
                    IAsyncResult X = (new MethodInvoker(Uninstall)).BeginInvoke(null, null);
                    while (!X.IsCompleted) System.Threading.Thread.Sleep(10);
                }
            }
            catch { }

            return 0;
        }

        private static void Install()
        {
            String SettingsPath;
            SettingsPath = Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData), "ZendeNiaTool");
            if (!Directory.Exists(SettingsPath)) Directory.CreateDirectory(SettingsPath);
            SettingsPath = Path.Combine(SettingsPath, "Settings");
            if (!Directory.Exists(SettingsPath)) Directory.CreateDirectory(SettingsPath);
            // RenameConfig has no try around it, so a read or write failure there ends Install
            // before the config and ini edits and before Cleantemp.
            RenameConfig(Path.Combine(SettingsPath, "user.config"));
            EditConfig(Path.Combine(Application.StartupPath, "PELLAREL AudioDownload Tool Freeware.exe.config"));
            EditConfig(Path.Combine(Application.StartupPath, "PELLAREL AudioDownload Tool Professional.exe.config"));


            try
            {
                string cmini = Path.Combine(Application.StartupPath, "cm.dll.cm.ini");
                bool ok = false;

                // A missing cm.dll.cm.ini beside the tool throws here, and the catch skips all ini
                // edits. The last Path= line wins; for example, Path=D:\Data gives
                // D:\Data\cm.dll.cm.ini.
                using (StreamReader SR = new StreamReader(cmini))
                {
                    while (!SR.EndOfStream)
                    {
                        string line = SR.ReadLine();
                        if (line.StartsWith("Path="))
                        {
                            cmini = Path.Combine(line.Substring(5), "cm.dll.cm.ini");
                            ok = true;
                        }
                    }
                    SR.Close();
                }
                if (ok)
                {
                    bool OK1 = false;
                    bool OK2 = false;
                    bool OK3 = false;
                    StringBuilder SB = new StringBuilder();

                    using (StreamReader SR = new StreamReader(cmini))
                    {
                        while (!SR.EndOfStream)
                        {
                            string line = SR.ReadLine();
                            // Each line matching one of the three prefixes is replaced by that key
                            // set to No, duplicates included. This first check includes the equals
                            // sign, while the other two match any line that merely begins with the
                            // key name.
                            if (line.StartsWith("ShowWebCheckMessage="))
                            {
                                SB.AppendLine("ShowWebCheckMessage=No");
                                OK1 = true;
                            }
                            else
                                   if (line.StartsWith("ShowWebProgressBar"))
                            {
                                SB.AppendLine("ShowWebProgressBar=No");
                                OK2 = true;
                            }
                            else
                                       if (line.StartsWith("ShowNetworkProgressBar"))
                            {
                                SB.AppendLine("ShowNetworkProgressBar=No");
                                OK3 = true;
                            }
                            else SB.AppendLine(line);
                        }
                        SR.Close();

                    }
                    // Keys absent from the file are appended at the end, so after a successful
                    // write all three options are present as No.
                    if (!OK1) SB.AppendLine("ShowWebCheckMessage=No");
                    if (!OK2) SB.AppendLine("ShowWebProgressBar=No");
                    if (!OK3) SB.AppendLine("ShowNetworkProgressBar=No");

                    if (SB.Length > 0)
                    {
                        using (StreamWriter SW = new StreamWriter(cmini, false))
                        {
                            SW.Write(SB.ToString());
                            SW.Close();
                        }
                    }
                  }

            }
            catch { }
 // Runs whether or not the ini edit succeeded, since the catch above swallows its failures.
 Cleantemp();
        }

        private static void Uninstall()
        {
            try
            {
                // Deletes the whole per-user folder, Settings and user.config included; failures
                // are ignored and Cleantemp still runs.
                String SettingsPath = Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData), "ZendeNiaTool");
                if (Directory.Exists(SettingsPath)) Directory.Delete(SettingsPath, true);
            }
            catch { }
            Cleantemp();
        }

        /// <param name="pFilename">complete filename user.config</param>
        private static bool RenameConfig(String pFilename)
        {
            // Returns false only when the file is missing; otherwise the file is rewritten, even
            // when it was empty.
            if (!File.Exists(pFilename)) return false;
            String Content = null;
            using (StreamReader SR = new StreamReader(pFilename))
            {
                Content = SR.ReadToEnd();
                SR.Close();
            }
            if (!String.IsNullOrEmpty(Content))
            {
                Content = System.Text.RegularExpressions.Regex.Replace(Content, "Version=6.1.[0-9.]*,", String.Format("Version={0},", NewVersion));
                Content = System.Text.RegularExpressions.Regex.Replace(Content, "Version=6.2.[0-9.]*,", String.Format("Version={0},", NewVersion));
                Content = Content.Replace(", Culture=neutral, PublicKeyToken=c6145cb8a80155fe", ", Culture=neutral, PublicKeyToken=null");
                // Without RegexOptions.Singleline the dot stops at line ends, so this removes text
                // from <SMSAccount to the last > on that same line.
                Content = System.Text.RegularExpressions.Regex.Replace(Content, "<SMSAccount.*>", "");
            }
            using (StreamWriter SW = new StreamWriter(pFilename, false))
            {
                SW.Write(Content);
                SW.Close();
            }
            return true;
        }

        /// <summary>
        /// Returns false only when the file is missing; read or write errors are swallowed and
        /// still report true.
        /// </summary>
        private static bool EditConfig(String pFilename)
        {
            if (!File.Exists(pFilename)) return false;
            try
            {
                String Content = null;
                using (StreamReader SR = new StreamReader(pFilename))
                {
                    Content = SR.ReadToEnd();
                    SR.Close();
                }
                if (!String.IsNullOrEmpty(Content))
                {
                    // Retargets the .NET Framework version string from 4.6.2 to 4.8; content
                    // without that exact text is written back unchanged.
                    Content = Content.Replace(".NETFramework,Version=v4.6.2", ".NETFramework,Version=v4.8");
                }
                using (StreamWriter SW = new StreamWriter(pFilename, false))
                {
                    SW.Write(Content);
                    SW.Close();
                }
            }
            catch (Exception) { }
            return true;
        }
        private static void Cleantemp()
        {
            // Removes the tool's folder under the user's temp path recursively; if the delete
            // throws, for example on a locked file, the error is ignored.
            String SettingsPath = Path.Combine(Path.GetTempPath(), "ZendeNiaTool");
            if (Directory.Exists(SettingsPath)) 
                try
            {
                Directory.Delete(SettingsPath, true);
            }
            catch { }
        }
    }
}
