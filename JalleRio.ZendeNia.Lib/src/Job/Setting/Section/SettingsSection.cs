/*
 * Holds a job's minimum-playtime, file-action and audiofile-age settings and moves them to and
 * from XML. ToXml writes one "settings" element whose attributes carry the property values as
 * text. ReadXml first restores default values and then parses those attributes back from the
 * navigator's "settings" child. Values are written with ToString and read with the matching Parse
 * method, so each written format must stay parseable for ReadXml to accept files made by ToXml.
 * Clone copies every property into a new instance.
 */
using System;
using System.Xml;
using System.Xml.XPath;

namespace JalleRio.ZendeNia.Lib.Job.Setting.Section {
    public class SettingsSection : ISection, ICloneable {

        #region --- Global Enums---
        /// <summary>
        /// Stored in XML by member name and read back with Enum.Parse, so renaming a member makes
        /// files that hold the old name fail to load.
        /// </summary>
        public enum ActionWhenNotValid {
            StopRunning,
            Error
        }
        #endregion
        
        #region --- Constructor ---
        /// <summary>
        /// ToXml calls ToString on the copy-file value, so starting from an empty string rather
        /// than null lets a fresh instance be written at once.
        /// </summary>
        public SettingsSection() {
            //Init
            MinPlaytimeActionFileEnabledCopyFile = string.Empty;
        }
        #endregion

        #region --- Properties ---
        public bool MinPlaytimeEnabled {
            get;
            set;
        }

        /// <summary>
        /// Written with TimeSpan.ToString and read with TimeSpan.Parse; 90 seconds round-trips as
        /// "00:01:30". ReadXml falls back to one minute.
        /// </summary>
        public TimeSpan MinPlaytime {
            get;
            set;
        }

        public ActionWhenNotValid MinPlaytimeAction {
            get;
            set;
        }

        public bool MinPlaytimeActionRemoveDestionationFiles {
            get;
            set;
        }

        public bool MinPlaytimeActionFileEnabled {
            get;
            set;
        }

        public bool MinPlaytimeActionFileEnabledAddSilenceFileTimeEnabled {
            get;
            set;
        }

        /// <summary>
        /// Written as the "silenceTime" attribute and parsed with Int32.Parse; ReadXml resets it to
        /// 0 before reading.
        /// </summary>
        public int MinPlaytimeActionFileEnabledAddSilenceFileTimeMs {
            get;
            set;
        }

        public bool MinPlaytimeActionFileEnabledCopyFileEnabled {
            get;
            set;
        }

        /// <summary>
        /// Written as "copyFilename" even when copying is disabled, and read back as raw text with
        /// no parsing.
        /// </summary>
        public string MinPlaytimeActionFileEnabledCopyFile {
            get;
            set;
        }


        /// <summary>
        /// ReadXml does not reset the two age fields, so they keep their current values when no
        /// "age" element is found.
        /// </summary>
        public bool CheckAgeOfAudiofileEnabled {
            get;
            set;
        }

        public int CheckAgeOfAudiofileMinutes {
            get;
            set;
        }
        #endregion

        #region --- Methods ----
        /// <summary>
        /// All eleven properties are copied one by one; a property added to the class must also be
        /// added here, or clones get its default.
        /// </summary>
        public object Clone() {
            SettingsSection pClone = new SettingsSection() {
                MinPlaytime = this.MinPlaytime,
                MinPlaytimeAction = this.MinPlaytimeAction,
                MinPlaytimeEnabled = this.MinPlaytimeEnabled,
                MinPlaytimeActionRemoveDestionationFiles = this.MinPlaytimeActionRemoveDestionationFiles,
                MinPlaytimeActionFileEnabled = this.MinPlaytimeActionFileEnabled,
                MinPlaytimeActionFileEnabledAddSilenceFileTimeEnabled = this.MinPlaytimeActionFileEnabledAddSilenceFileTimeEnabled,
                MinPlaytimeActionFileEnabledAddSilenceFileTimeMs = this.MinPlaytimeActionFileEnabledAddSilenceFileTimeMs,
                MinPlaytimeActionFileEnabledCopyFileEnabled = this.MinPlaytimeActionFileEnabledCopyFileEnabled,
                MinPlaytimeActionFileEnabledCopyFile = this.MinPlaytimeActionFileEnabledCopyFile,

                CheckAgeOfAudiofileEnabled = this.CheckAgeOfAudiofileEnabled,
                CheckAgeOfAudiofileMinutes = this.CheckAgeOfAudiofileMinutes
            };

            //Return
            return pClone;
        }

        /// <summary>
        /// Writes a "settings" element. The "age" and "fileaction" elements are written inside
        /// "minplaytime", because that element stays open until after "fileaction". ReadXml relies
        /// on this nesting only through its ".//" searches.
        /// </summary>
        public void ToXml(XmlWriter pXmlTextWriter) {
            //Init
            pXmlTextWriter.WriteStartElement("settings");

            //MinPlaytime
            pXmlTextWriter.WriteStartElement("minplaytime");
            // Booleans are written as "True" or "False", which Boolean.Parse in ReadXml accepts.
            pXmlTextWriter.WriteAttributeString("enabled", MinPlaytimeEnabled.ToString());
            pXmlTextWriter.WriteAttributeString("playtime", MinPlaytime.ToString());
            pXmlTextWriter.WriteAttributeString("action", MinPlaytimeAction.ToString());
            pXmlTextWriter.WriteAttributeString("removedestionationfiles", MinPlaytimeActionRemoveDestionationFiles.ToString());

            //Age Of Audiofile
            pXmlTextWriter.WriteStartElement("age");
            pXmlTextWriter.WriteAttributeString("enabled", CheckAgeOfAudiofileEnabled.ToString());
            pXmlTextWriter.WriteAttributeString("minutes", CheckAgeOfAudiofileMinutes.ToString());
            pXmlTextWriter.WriteEndElement();


            //MinPlaytime file actions
            pXmlTextWriter.WriteStartElement("fileaction");
            pXmlTextWriter.WriteAttributeString("enable", MinPlaytimeActionFileEnabled.ToString());
            pXmlTextWriter.WriteAttributeString("silenceEnabled", MinPlaytimeActionFileEnabledAddSilenceFileTimeEnabled.ToString());
            pXmlTextWriter.WriteAttributeString("silenceTime", MinPlaytimeActionFileEnabledAddSilenceFileTimeMs.ToString());
            pXmlTextWriter.WriteAttributeString("copyEnabled", MinPlaytimeActionFileEnabledCopyFileEnabled.ToString());
            // Calling ToString on a null value here would throw, so this property must not be null
            // when writing.
            pXmlTextWriter.WriteAttributeString("copyFilename", MinPlaytimeActionFileEnabledCopyFile.ToString());
            pXmlTextWriter.WriteEndElement();

            //Write ENd
            pXmlTextWriter.WriteEndElement();
            // The first of these two closes "minplaytime", which stayed open around "age" and
            // "fileaction"; this one closes "settings".
            pXmlTextWriter.WriteEndElement();
        }

        public void ReadXml(XPathNavigator pXmlPathNav) {
            //Reset
            MinPlaytimeEnabled = false;
            // Defaults for when the element or an attribute group is missing: one minute,
            // StopRunning, no file removal.
            MinPlaytime = TimeSpan.FromMinutes(1);
            MinPlaytimeAction = ActionWhenNotValid.StopRunning;
            MinPlaytimeActionRemoveDestionationFiles = false;

            MinPlaytimeActionFileEnabled = false;
            // Silence is on by default, unlike the other file-action flags.
            MinPlaytimeActionFileEnabledAddSilenceFileTimeEnabled = true;
            MinPlaytimeActionFileEnabledAddSilenceFileTimeMs = 0;
            MinPlaytimeActionFileEnabledCopyFileEnabled = false;
            MinPlaytimeActionFileEnabledCopyFile = string.Empty;


            // Searched as a direct child, so the navigator must sit on the element that contains
            // "settings"; if none is found, every value keeps its reset default.
            XPathNavigator pSettingNav = pXmlPathNav.SelectSingleNode("settings");

            if (pSettingNav != null) {

                //--- minplaytime 
                XPathNavigator pSettingMinPlaytimeNav = pSettingNav.SelectSingleNode("minplaytime");
                // "age" and "fileaction" are only read when "minplaytime" exists, even though they
                // are searched for from "settings".
                if(pSettingMinPlaytimeNav != null) { 
                    // These three attributes are required: GetAttribute returns an empty string
                    // when one is missing, and the Parse calls throw on that.
                    MinPlaytimeEnabled = Boolean.Parse(pSettingMinPlaytimeNav.GetAttribute("enabled", string.Empty));
                    MinPlaytime = TimeSpan.Parse(pSettingMinPlaytimeNav.GetAttribute("playtime", string.Empty));
                    MinPlaytimeAction = (ActionWhenNotValid)Enum.Parse(typeof(ActionWhenNotValid), pSettingMinPlaytimeNav.GetAttribute("action", string.Empty));
                    // Optional attribute; when it is absent the reset value false stays.
                    if(pSettingMinPlaytimeNav.GetAttribute("removedestionationfiles", string.Empty) != string.Empty) {
                        MinPlaytimeActionRemoveDestionationFiles = Boolean.Parse(pSettingMinPlaytimeNav.GetAttribute("removedestionationfiles", string.Empty));
                    }


                    //--- Age of Audiofile
                    if (pSettingNav.SelectSingleNode(".//age") != null) {
                        XPathNavigator pAgeNav = pSettingNav.SelectSingleNode(".//age");
                        CheckAgeOfAudiofileEnabled = Boolean.Parse(pAgeNav.GetAttribute("enabled", string.Empty));
                        CheckAgeOfAudiofileMinutes = Int32.Parse(pAgeNav.GetAttribute("minutes", string.Empty));
                    }


                    //--- FileAction 
                    if (pSettingNav.SelectSingleNode(".//fileaction") != null) {
                        XPathNavigator pActionFileNav = pSettingNav.SelectSingleNode(".//fileaction");
                        // All four flag and number attributes are required once the element
                        // exists; a missing one makes Boolean.Parse or Int32.Parse throw.
                        MinPlaytimeActionFileEnabled = Boolean.Parse(pActionFileNav.GetAttribute("enable", string.Empty));
                        MinPlaytimeActionFileEnabledAddSilenceFileTimeEnabled = Boolean.Parse(pActionFileNav.GetAttribute("silenceEnabled", string.Empty));
                        MinPlaytimeActionFileEnabledAddSilenceFileTimeMs = Int32.Parse(pActionFileNav.GetAttribute("silenceTime", string.Empty));
                        MinPlaytimeActionFileEnabledCopyFileEnabled = Boolean.Parse(pActionFileNav.GetAttribute("copyEnabled", string.Empty));
                        // Read as-is; a missing attribute yields an empty string.
                        MinPlaytimeActionFileEnabledCopyFile = pActionFileNav.GetAttribute("copyFilename", string.Empty);
                    }
                }
            }
        }
        #endregion
    }
}
