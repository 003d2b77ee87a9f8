/*
 * Support input helpers: one warns when a URL or path ends in an audio file type that is not in
 * the supported list. Two others open a website page chosen by a numeric id.
 */
using DevComponents.DotNetBar;
using JalleRio.ZendeNia.Lib;
using JalleRio.ZendeNia.Lib.Support;
using System;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace JalleRio.ZendeNia.Win32.Forms.Jobs.Support
{
    internal class SupportInput
    {
        public static bool ValidateTypeAudiofile(string pInput)
        {
            if (!string.IsNullOrWhiteSpace(pInput) && !pInput.EndsWith("/"))
            {
                // Keeps the part after the last '/'; for example "radio/song.MP3?v=1" gives
                // "song.MP3?v=1".
                string bestandsnaam = pInput.Substring(pInput.LastIndexOf('/') + 1);


                if (!bestandsnaam.Contains(".")) return true; // Geen extensie dus is geen bestand dus controle niet nodig.

                // Takes the text from the last dot onward, cuts off any query and lowercases it,
                // so "song.MP3?v=1" gives ".mp3" with its leading dot kept.
                string ext = bestandsnaam.Substring(bestandsnaam.LastIndexOf(".")).Split(new char[] { '?' })[0].ToLower(); // Wellicht query tekens meegekomen

                if (string.IsNullOrWhiteSpace(ext)) return true; // Geen extensie dus is geen bestand dus controle niet nodig.

                // The greedy match removes everything from the first '%' to the last, so ".%ext%"
                // leaves ".".
                MatchCollection argMatches = Regex.Matches(ext, @"%.*%");

                foreach (Match match in argMatches)
                {
                    ext = ext.Replace(match.Value, "");
                }

                if (!string.IsNullOrWhiteSpace(ext))
                {
                    // Controleer nu of extensie wel ondersteund wordt.
                    if (Array.IndexOf(AudioSupport.SUPPORTED_EXTENSIONS, ext) == -1)
                    {
                        _ = MessageBoxEx.Show(string.Format("Het lijkt erop dat te downloaden audiobestand van het type '{0}' is. Dit type audio wordt niet ondersteund.", ext), "Let op", MessageBoxButtons.OK);
                    }
                }

            }

            // Always returns true, because an unsupported type only triggers a warning and never
            // rejects the input.
            return true;
        }


        public static void UserClickOnMoreInfo()
        {
            Website.GoToWebsiteJalleRioWithId(213);
        }

        public static void UserClickOnMoreInfoAboutUpdateCheck()
        {
            Website.GoToWebsiteJalleRioWithId(214);
        }

    }
}
