/*
 * Appends one line per message to a daily text file in the configured log folder, but only when
 * logging is switched on.
 */
using JalleRio.ZendeNia.Lib.Configuration;
using System;
using System.IO;

namespace JalleRio.ZendeNia.Lib.Diagnostics
{
    public class Logfile
    {

        static object _threadsafelock = new object();

        public static void WriteLine(string Message, bool Error)
        {

            if (!ApplicationConfiguration.LogFilesEnable) return;

            // Collapses runs of dots: "...." becomes ".." after the first replace and "." after
            // the second. Message must not be null, because this runs before the try block.
            Message = Message.Replace("...", ".");
            Message = Message.Replace("..", ".");

            // Line breaks become spaces, so each message stays on one log line.
            Message = Message.Replace(System.Environment.NewLine, " ");

            // The file name changes at local midnight, which gives one file per day for each
            // application short name.
            string fileName = DateTime.Now.ToString("yyyy-MM-dd") + "_" + ApplicationConfiguration.ApplicationNameShort;
            string fulllog = Path.Combine(ApplicationConfiguration.LogFilesDirectory, $"{fileName}.txt");

            // The static lock serializes appends from threads in this process, so their lines
            // don't interleave.
            lock (_threadsafelock)
            {

                try
                {
                    // Create a new file     
                    using (StreamWriter sw = File.AppendText(fulllog))
                    {
                        sw.Write(DateTime.Now.ToString() + " ");
                        // After the timestamp, "!" marks an error and "-" marks any other message.
                        if (Error) { sw.Write("! "); } else { sw.Write("- "); }
                        sw.WriteLine(Message);
                        sw.Close();
                    }
                }
                catch
                {
                    // klaarblijkelijke niet kunnen wegschrijven. We stoppen, want we mogen de foutmelding niet laten zien. Dit mag alleen door de hoofdthread worden gedaan
                    return;
                }

            }
        }
    }
}
