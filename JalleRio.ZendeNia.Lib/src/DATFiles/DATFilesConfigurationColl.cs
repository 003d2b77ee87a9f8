/*
 * Holds the DAT profile elements of a configuration section, keyed by profile name, and lets
 * callers fetch the default profile or replace a profile by adding it again.
 */
using System.Configuration;

namespace JalleRio.ZendeNia.Lib.DATFiles
{
    public class DATFilesConfigurationColl : ConfigurationElementCollection
    {

        protected override ConfigurationElement CreateNewElement()
        {
            return new DATFilesConfiguration();
        }

        protected override object GetElementKey(ConfigurationElement element)
        {
            return ((DATFilesConfiguration)element).DATProfile;
        }

        /// <summary>
        /// Scans the elements one by one for the profile named DATFilesConfiguration.DefaultName
        /// and returns null when there is none, so callers must check the result.
        /// </summary>
        public DATFilesConfiguration Default()
        {
            foreach (DATFilesConfiguration dcfg in this)
            {
                if (dcfg.DATProfile == DATFilesConfiguration.DefaultName) return dcfg;
            }
            return null;
        }


        /// <summary>
        /// Removes the element first when the collection already holds it, then adds it without
        /// throwing on a duplicate key.
        /// </summary>
        public void Add(DATFilesConfiguration item)
        {
            this.Remove(item);
            this.BaseAdd(item, false);
        }

        public void Remove(DATFilesConfiguration item)
        {
            if (this.BaseIndexOf(item) > -1)
            {
                this.BaseRemove(item.DATProfile);
            }
        }

    }
}
