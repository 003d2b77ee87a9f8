/*
 * Checks what the built install tool changes on disk when it runs in a child process against a
 * sandbox made for each test instance. The constructor copies the exe into an app folder and seeds
 * a temp subfolder with a file. Run starts the tool, requires the version text in its output and
 * returns the exit code. Dispose deletes the whole sandbox.
 */
using System;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace JalleRio.ZendeNia.Tests
{
    // Runs the built install tool under Mono on files the test makes, with LocalApplicationData
    // (XDG_DATA_HOME) and temp (TMPDIR) pointed at a folder of the test.
    public class InstallToolTests : IDisposable
    {
        /// <summary>
        /// xUnit makes a new instance for every test, so each test gets its own GUID root.
        /// </summary>
        private readonly string _root = Path.Combine(Path.GetTempPath(), "installtool-" + Guid.NewGuid().ToString("N"));
        private string AppDir => Path.Combine(_root, "app");
        private string DataDir => Path.Combine(_root, "data");
        private string TempDir => Path.Combine(_root, "tmp");

        public InstallToolTests()
        {
            Directory.CreateDirectory(AppDir);
            Directory.CreateDirectory(DataDir);
            Directory.CreateDirectory(Path.Combine(TempDir, "ZendeNiaTool"));
            // This is a leftover temp folder with a file, which both install and uninstall are
            // expected to remove.
            File.WriteAllText(Path.Combine(TempDir, "ZendeNiaTool", "old.wav"), "x");
            string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "JalleRio.ZendeNia.Win32.InstallTool.exe");
            // The exe is copied so it runs from AppDir, where the tests place config and ini files
            // beside it.
            File.Copy(exe, Path.Combine(AppDir, Path.GetFileName(exe)));
        }

        public void Dispose()
        {
            // Cleanup errors are ignored so they cannot fail a test.
            try { Directory.Delete(_root, true); } catch { }
        }

        private int Run(params string[] args)
        {
            var psi = new ProcessStartInfo("mono", "\"" + Path.Combine(AppDir, "JalleRio.ZendeNia.Win32.InstallTool.exe") + "\" " + string.Join(" ", args))
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                WorkingDirectory = AppDir
            };
            psi.EnvironmentVariables["XDG_DATA_HOME"] = DataDir;
            psi.EnvironmentVariables["TMPDIR"] = TempDir;
            using (var p = Process.Start(psi))
            {
                // Output is read to the end before WaitForExit, so the child cannot block on a
                // full redirected pipe.
                string output = p.StandardOutput.ReadToEnd();
                p.WaitForExit();
                // Every run must print v6.2, including the run with the wrong arguments.
                Assert.Contains("v6.2", output);
                return p.ExitCode;
            }
        }

        [Fact]
        public void Install_MigratesUserConfigRetargetsConfigsAndEditsRealIni()
        {
            string settings = Path.Combine(DataDir, "ZendeNiaTool", "Settings");
            Directory.CreateDirectory(settings);
            // The old user.config holds a signed, versioned assembly reference, an SMSAccount
            // element and an unrelated element that must survive.
            File.WriteAllText(Path.Combine(settings, "user.config"),
                "<section name=\"X\" type=\"A, JalleRio.ZendeNia.Lib, Version=6.1.3.0, Culture=neutral, PublicKeyToken=c6145cb8a80155fe\" />\n" +
                "<SMSAccount>secret</SMSAccount>\n<keep/>\n");
            File.WriteAllText(Path.Combine(AppDir, "PELLAREL AudioDownload Tool Freeware.exe.config"),
                "<supportedRuntime version=\"v4.0\" sku=\".NETFramework,Version=v4.6.2\" />");
            string realIni = Path.Combine(_root, "ini");
            Directory.CreateDirectory(realIni);
            // The ini beside the exe only holds a Path line pointing at another folder, and the
            // assertions expect the edits in the ini found there.
            File.WriteAllText(Path.Combine(AppDir, "cm.dll.cm.ini"), "Path=" + realIni + "\n");
            File.WriteAllText(Path.Combine(realIni, "cm.dll.cm.ini"), "ProductName=X\nShowWebProgressBar=Yes\n");

            Assert.Equal(0, Run("install", "a"));

            string config = File.ReadAllText(Path.Combine(settings, "user.config"));
            Assert.Contains("Version=6.2.0.0, Culture=neutral, PublicKeyToken=null", config);
            Assert.DoesNotContain("SMSAccount", config);
            Assert.Contains("<keep/>", config);
            Assert.Contains("Version=v4.8", File.ReadAllText(Path.Combine(AppDir, "PELLAREL AudioDownload Tool Freeware.exe.config")));
            string ini = File.ReadAllText(Path.Combine(realIni, "cm.dll.cm.ini"));
            Assert.Contains("ProductName=X", ini);
            // The existing ShowWebProgressBar must become No, and the two keys that were absent
            // must be added with No.
            Assert.Contains("ShowWebProgressBar=No", ini);
            Assert.Contains("ShowWebCheckMessage=No", ini);
            Assert.Contains("ShowNetworkProgressBar=No", ini);
            Assert.False(Directory.Exists(Path.Combine(TempDir, "ZendeNiaTool")));
        }

        [Fact]
        public void Uninstall_RemovesSettingsAndTemp()
        {
            Directory.CreateDirectory(Path.Combine(DataDir, "ZendeNiaTool", "Settings"));
            Assert.Equal(0, Run("uninstall", "a"));
            // Uninstall must remove the whole settings tree under the data folder as well as the
            // temp folder.
            Assert.False(Directory.Exists(Path.Combine(DataDir, "ZendeNiaTool")));
            Assert.False(Directory.Exists(Path.Combine(TempDir, "ZendeNiaTool")));
        }

        [Fact]
        public void WrongNumberOfArguments_ReturnsMinusOne()
        {
            // The expected 255 is what a Unix parent sees for an exit code of -1, because only the
            // low eight bits are kept.
            Assert.Equal(255, Run("install"));
        }
    }
}
