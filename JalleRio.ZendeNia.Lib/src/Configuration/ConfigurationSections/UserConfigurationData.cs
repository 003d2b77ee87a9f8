/*
 * Holds the per-user settings as a .NET configuration section. Each property reads and writes a
 * named attribute or child element through the base indexer, so values come from and go back to
 * the user.config file that UserConfiguration opens. Clone builds a separate section object
 * carrying the same values, whose scalar settings and cloned parts can be changed without
 * affecting the original.
 */
using DevComponents.DotNetBar.Rendering;
using JalleRio.Lib.Classes.SMS.Data.ConfigurationCollections;
using JalleRio.ZendeNia.Lib.DATFiles;
using JalleRio.ZendeNia.Lib.Email.Data.ConfigurationCollections;
using System;
using System.Configuration;

namespace JalleRio.ZendeNia.Lib.Configuration.ConfigurationSections
{
    public class UserConfigurationData : System.Configuration.ConfigurationSection, ICloneable
    {
        /// <summary>
        /// Key under which UserConfiguration looks up this section and adds it to the
        /// configuration.
        /// </summary>
        public static string SectionName => "UserConfigurationData";

        /// <summary>
        /// The stored attribute name differs from the property name. Values are read back only
        /// under "SecWaitBeforeNewTry", so renaming it would make saved values fall back to the
        /// default of 3.
        /// </summary>
        [ConfigurationProperty("SecWaitBeforeNewTry", DefaultValue = "3")]
        public int SecWaitBetweenFailedTrys
        {
            get => (int)base["SecWaitBeforeNewTry"];
            set => base["SecWaitBeforeNewTry"] = value;
        }

        [ConfigurationProperty("ConfirmToCloseApplication", DefaultValue = true)]
        public bool ConfirmToCloseApplication
        {
            get => (bool)base["ConfirmToCloseApplication"];
            set => base["ConfirmToCloseApplication"] = value;
        }

        [ConfigurationProperty("MinimalizeToSystemTray", DefaultValue = false)]
        public bool MinimalizeToSystemTray
        {
            get => (bool)base["MinimalizeToSystemTray"];
            set => base["MinimalizeToSystemTray"] = value;
        }

        /// <summary>
        /// The attribute is spelled "ShowInfomationWindow", and saved values are read back only
        /// under that exact spelling.
        /// </summary>
        [ConfigurationProperty("ShowInfomationWindow", DefaultValue = false)]
        public bool ShowInformationWindow
        {
            get => (bool)base["ShowInfomationWindow"];
            set => base["ShowInfomationWindow"] = value;
        }

        [ConfigurationProperty("ColorScheme", DefaultValue = eOffice2007ColorScheme.Blue)]
        public eOffice2007ColorScheme ColorScheme
        {
            get => (eOffice2007ColorScheme)base["ColorScheme"];
            set => base["ColorScheme"] = value;
        }

        /// <summary>
        /// IsDefaultCollection false keeps the numbers in their own child element named
        /// SMSTelNumber, not directly inside the section.
        /// </summary>
        [ConfigurationProperty("SMSTelNumber", IsDefaultCollection = false)]
        [ConfigurationCollection(typeof(JalleRio.Lib.Classes.SMS.Data.SMSTelNumber))]
        public SMSTelNumberConfigColl SMSTelNumber
        {
            get => (SMSTelNumberConfigColl)base["SMSTelNumber"];
            set => base["SMSTelNumber"] = value;
        }

        [ConfigurationProperty("SMSStartEndTime")]
        public JalleRio.Lib.Classes.SMS.Data.SMSBeginEndTime SMSStartEndTime
        {
            get => (JalleRio.Lib.Classes.SMS.Data.SMSBeginEndTime)base["SMSStartEndTime"];
            set => base["SMSStartEndTime"] = value;
        }

        [ConfigurationProperty("MessageBirdApiToken")]
        public string MessageBirdApiToken
        {
            // A missing token reads as an empty string, never as null.
            get => base["MessageBirdApiToken"] == null ? String.Empty : base["MessageBirdApiToken"].ToString();
            set => base["MessageBirdApiToken"] = value;
        }

        [ConfigurationProperty("EmailSettings")]
        public Lib.Email.Data.EmailSettings EmailSettings
        {
            get => (Lib.Email.Data.EmailSettings)base["EmailSettings"];
            set => base["EmailSettings"] = value;
        }

        [ConfigurationProperty("EmailAdresses", IsDefaultCollection = false)]
        [ConfigurationCollection(typeof(Email.Data.EmailData))]
        public EmailAdressesConfigColl EmailAdresses
        {
            get => (EmailAdressesConfigColl)base["EmailAdresses"];
            set => base["EmailAdresses"] = value;
        }

        [ConfigurationProperty("DATProfiles", IsDefaultCollection = false)]
        [ConfigurationCollection(typeof(DATFilesConfiguration))]
        public DATFilesConfigurationColl DATProfiles
        {
            get => (DATFilesConfigurationColl)base["DATProfiles"];
            set => base["DATProfiles"] = value;
        }

        [ConfigurationProperty("InstallGuid")]
        public Guid InstallGuid
        {
            // Stored as text. A missing or empty value reads as Guid.Empty, and text that is not a
            // valid GUID makes new Guid throw a FormatException. The setter writes the ToString
            // form.
            get => String.IsNullOrEmpty(base["InstallGuid"]?.ToString()) ? Guid.Empty : new Guid(base["InstallGuid"].ToString());
            set => base["InstallGuid"] = value.ToString();
        }

        /// <summary>
        /// Scalars are copied by value. SMSStartEndTime and EmailSettings are cloned. The three lists
        /// get new collections, but those collections hold the same element objects.
        /// </summary>
        public object Clone()
        {
            // Scalar settings go through the property setters, so they land in the new section's
            // own attribute store.
            var newobj = new UserConfigurationData()
            {
                ColorScheme = this.ColorScheme,
                ConfirmToCloseApplication = this.ConfirmToCloseApplication,
                InstallGuid = this.InstallGuid,
                MinimalizeToSystemTray = this.MinimalizeToSystemTray,
                SecWaitBetweenFailedTrys = this.SecWaitBetweenFailedTrys,
                ShowInformationWindow = this.ShowInformationWindow,
                MessageBirdApiToken = this.MessageBirdApiToken
            };
            newobj.SMSTelNumber = new SMSTelNumberConfigColl();
            foreach(JalleRio.Lib.Classes.SMS.Data.SMSTelNumber item in this.SMSTelNumber)
            {
                newobj.SMSTelNumber.Add(item);
            }
            // Both objects are read without a null check, so Clone depends on the configuration
            // system having created them.
            newobj.SMSStartEndTime = (JalleRio.Lib.Classes.SMS.Data.SMSBeginEndTime)this.SMSStartEndTime.Clone();
            newobj.EmailSettings = (Email.Data.EmailSettings)this.EmailSettings.Clone();
            newobj.EmailAdresses = new EmailAdressesConfigColl();
            foreach (Email.Data.EmailData item in this.EmailAdresses)
            {
                newobj.EmailAdresses.Add(item);
            }
            // As with SMSTelNumber, the DAT profile entries are shared with the original.
            newobj.DATProfiles = new DATFilesConfigurationColl();
            foreach (DATFilesConfiguration item in this.DATProfiles)
            {
                newobj.DATProfiles.Add(item);
            }
            return newobj;
        }
    }
}
