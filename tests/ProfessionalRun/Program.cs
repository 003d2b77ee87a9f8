using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace JalleRio.ZendeNia.Tests.ProfessionalRun
{
    /// <summary>
    /// Test driver: starts the Professional program from this folder as its exe does (entry point,
    /// own .exe.config) and answers its dialogs. Each dialog is written to standard output as
    /// "type|title|text" and closed with OK; FormFirststart gets the answer given as argument.
    /// </summary>
    public static class Program
    {
        [STAThread]
        public static int Main(string[] args)
        {
            string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "PELLAREL AudioDownload Tool Professional.exe");
            AppDomain domain = AppDomain.CreateDomain("Professional", null,
                new AppDomainSetup { ApplicationBase = AppDomain.CurrentDomain.BaseDirectory, ConfigurationFile = exe + ".config" });
            domain.SetData("answer", args.Length > 0 ? args[0] : "Cancel");
            domain.DoCallBack(StartWatcher);
            return domain.ExecuteAssembly(exe);
        }

        private static void StartWatcher()
        {
            new Thread(Watch) { IsBackground = true }.Start();
        }

        private static void Watch()
        {
            DialogResult answer = (DialogResult)Enum.Parse(typeof(DialogResult), (string)AppDomain.CurrentDomain.GetData("answer"));
            List<Form> seen = new List<Form>();
            while (true)
            {
                Thread.Sleep(300);
                foreach (Form f in Application.OpenForms.Cast<Form>().ToArray())
                {
                    if (!seen.Contains(f) && f.IsHandleCreated && f.Visible)
                    {
                        seen.Add(f);
                        f.BeginInvoke(new Action(() => Answer(f, answer)));
                    }
                }
            }
        }

        private static void Answer(Form f, DialogResult answer)
        {
            // Mono's MessageBox form keeps its text in a field of its own.
            FieldInfo field = f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
            string text = field != null ? (string)field.GetValue(f) : string.Join(" ", f.Controls.Cast<Control>().Select(c => c.Text));
            Console.WriteLine("{0}|{1}|{2}", f.GetType().Name, f.Text, text.Replace(Environment.NewLine, " "));
            if (f.GetType().Name != "FormLicenceProgress")
            {
                f.DialogResult = f.GetType().Name == "FormFirststart" ? answer : DialogResult.OK;
            }
        }
    }
}
