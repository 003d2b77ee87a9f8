/*
 * Plain copy of one DAT profile's folders and silence lengths, converted to and from
 * DATFilesConfiguration field by field. The profile name is not held here: FromDATConfiguration
 * drops DATProfile and AsDATFilesConfiguration takes it as an argument, so a round trip keeps the
 * name only if the caller passes it back.
 */
using JalleRio.ZendeNia.Lib.DATFiles;

namespace JalleRio.ZendeNia.Win32.Forms.Settings.DATFiles
{
    /// <summary>
    /// De instellingen van één DAT profiel zoals UCDATFilesProfileSettings ze toont. Stilte in ms.
    /// </summary>
    public class DATProfileSettingsForUc
    {
        public string DATFolder { get; set; }
        public string DATAudioFolder { get; set; }
        public string DATAudioFolderDone { get; set; }
        public string DATAudioFolderFailed { get; set; }
        /// <summary>
        /// These defaults apply only to an object made with new directly; FromDATConfiguration
        /// overwrites all three with the configuration's values.
        /// </summary>
        public int DATSilenceCategorie { get; set; } = 1000;
        public int DATSilenceCategorieItem { get; set; } = 500;
        public int DATSilenceCategorieItemIntro { get; set; } = 200;

        public static DATProfileSettingsForUc FromDATConfiguration(DATFilesConfiguration configuration)
        {
            return new DATProfileSettingsForUc
            {
                DATFolder = configuration.DATFolder,
                DATAudioFolder = configuration.DATAudioFolder,
                DATAudioFolderDone = configuration.DATAudioFolderDone,
                DATAudioFolderFailed = configuration.DATAudioFolderFailed,
                DATSilenceCategorie = configuration.DATSilenceCategorie,
                DATSilenceCategorieItem = configuration.DATSilenceCategorieItem,
                DATSilenceCategorieItemIntro = configuration.DATSilenceCategorieItemIntro
            };
        }

        /// <summary>
        /// Builds a new configuration on each call; a field added to either class must be copied in
        /// both methods or it is lost in the round trip.
        /// </summary>
        public DATFilesConfiguration AsDATFilesConfiguration(string profileName)
        {
            return new DATFilesConfiguration
            {
                DATProfile = profileName,
                DATFolder = DATFolder,
                DATAudioFolder = DATAudioFolder,
                DATAudioFolderDone = DATAudioFolderDone,
                DATAudioFolderFailed = DATAudioFolderFailed,
                DATSilenceCategorie = DATSilenceCategorie,
                DATSilenceCategorieItem = DATSilenceCategorieItem,
                DATSilenceCategorieItemIntro = DATSilenceCategorieItemIntro
            };
        }
    }
}
