/*
 * Opens the user.config file under the local application data folder once, keeps it in a static
 * field, and hands out the UserConfigurationData section from it, creating the section when the
 * file lacks one. SaveUserConfiguration writes that same configuration object back, so the getter
 * must run at least once before saving.
 */
using System;
using System.Configuration;
using System.IO;
using JalleRio.ZendeNia.Lib.Configuration.ConfigurationSections;

namespace JalleRio.ZendeNia.Lib.Configuration
{
    public class UserConfiguration
    {
        private static System.Configuration.Configuration _configurationObj;
        private static UserConfigurationData _defaultUserConfigurationData = null;

        public static UserConfigurationData DefaultUserConfiguration
        {
            get
            {
                string mylocaldrive = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
                string configPath = Path.Combine(mylocaldrive, "ZendeNiaTool" + Path.DirectorySeparatorChar + "Settings" + Path.DirectorySeparatorChar + "user.config");

                var configMap = new ExeConfigurationFileMap();
                configMap.ExeConfigFilename = configPath;

                try
                {
                    //Config Windows user App
                    if(_configurationObj == null)
                        _configurationObj = ConfigurationManager.OpenMappedExeConfiguration(configMap, ConfigurationUserLevel.None);

                    if(_configurationObj.GetSection(UserConfigurationData.SectionName) == null)
                    {
                        //Create user configuration data if it doesn't exist
                        _defaultUserConfigurationData = new UserConfigurationData();
                        // Lets the section be defined all the way down to the local user level.
                        _defaultUserConfigurationData.SectionInformation.AllowExeDefinition = ConfigurationAllowExeDefinition.MachineToLocalUser;
                        _configurationObj.Sections.Add(UserConfigurationData.SectionName, _defaultUserConfigurationData);
                    }
                    else
                    {
                        _defaultUserConfigurationData = (UserConfigurationData)_configurationObj.GetSection(UserConfigurationData.SectionName);
                    }
                }
                catch(Exception except)
                {
                    // systeem kon bestand niet lezen
                    if(File.Exists(configPath))
                    {
                        // Any failure while opening or reading deletes the file, so all stored
                        // user settings are lost and replaced by a fresh section with default
                        // values.
                        File.Delete(configPath);
                    }
                    // maak het bestand opnieuw
                    _configurationObj = ConfigurationManager.OpenMappedExeConfiguration(configMap, ConfigurationUserLevel.None);

                    //Create user configuration data if it doesn't exist
                    _defaultUserConfigurationData = new UserConfigurationData();
                    _defaultUserConfigurationData.SectionInformation.AllowExeDefinition = ConfigurationAllowExeDefinition.MachineToLocalUser;
                    _configurationObj.Sections.Add(UserConfigurationData.SectionName, _defaultUserConfigurationData);
                }

                return _defaultUserConfigurationData;
            }
            // Only the cached reference is replaced. The next get overwrites it with the section
            // from the configuration, and saving writes whatever the configuration holds.
            set => _defaultUserConfigurationData = value;
        }

        public static void SaveUserConfiguration()
        {
            // _configurationObj is set only by the DefaultUserConfiguration getter, so this throws
            // a NullReferenceException if that getter was never read.
            _configurationObj.Save();
        }
    }
}
