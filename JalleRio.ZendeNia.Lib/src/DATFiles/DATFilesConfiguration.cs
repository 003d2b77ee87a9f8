/*
 * Describes one DAT-file profile as an element of a configuration file: a profile name, the folder
 * holding the DAT files, three audio folders and three integer settings named after silence
 * categories. The string properties read their attribute through the element indexer and turn a
 * missing value into null. The integer properties cast the stored value directly.
 * DATFilesConfigurationColl keys these elements by DATProfile and picks the one named DefaultName
 * as the default, and DATLineData builds item paths from DATAudioFolder and DATFolder.
 */
using System.Configuration;

namespace JalleRio.ZendeNia.Lib.DATFiles
{
    public class DATFilesConfiguration : ConfigurationElement
    {
        /// <summary>
        /// This is the profile name that DATFilesConfigurationColl.Default looks for, and the match
        /// there is exact and case-sensitive.
        /// </summary>
        public const string DefaultName = "Standaard";

        [ConfigurationProperty("DATProfile")]
        public string DATProfile
        {
            get => this["DATProfile"]?.ToString();
            set => this["DATProfile"] = value;
        }

        [ConfigurationProperty("DATFolder")]
        public string DATFolder
        {
            get => this["DATFolder"]?.ToString();
            set => this["DATFolder"] = value;
        }

        [ConfigurationProperty("DATAudioFolder")] 
        public string DATAudioFolder
        {
            get => this["DATAudioFolder"]?.ToString();
            set => this["DATAudioFolder"] = value;
        }

        [ConfigurationProperty("DATAudioFolderDone")]
        public string DATAudioFolderDone
        {
            get => this["DATAudioFolderDone"]?.ToString();
            set => this["DATAudioFolderDone"] = value;
        }

        [ConfigurationProperty("DATAudioFolderFailed")]
        public string DATAudioFolderFailed
        {
            get => this["DATAudioFolderFailed"]?.ToString();
            set => this["DATAudioFolderFailed"] = value;
        }

        [ConfigurationProperty("DATSilenceCategorie")]
        public int DATSilenceCategorie
        {
            get => (int)this["DATSilenceCategorie"];
            set => this["DATSilenceCategorie"] = value;
        }

        [ConfigurationProperty("DATSilenceCategorieItem")]
        public int DATSilenceCategorieItem
        {
            get => (int)this["DATSilenceCategorieItem"];
            set => this["DATSilenceCategorieItem"] = value;
        }

        [ConfigurationProperty("DATSilenceCategorieItemIntro")]
        public int DATSilenceCategorieItemIntro
        {
            get => (int)this["DATSilenceCategorieItemIntro"];
            set => this["DATSilenceCategorieItemIntro"] = value;
        }

        /// <summary>
        /// Only DATFolder is required, so a profile whose DATFolder is blank or whitespace is
        /// invalid even when DATAudioFolder is set.
        /// </summary>
        public bool IsValidConfiguration()
        {
            return (!string.IsNullOrWhiteSpace(this.DATFolder));
        }

        /// <summary>
        /// The element prints as its profile name, which is null when DATProfile is unset.
        /// </summary>
        public override string ToString()
        {
            return this.DATProfile;
        }
    }
}
