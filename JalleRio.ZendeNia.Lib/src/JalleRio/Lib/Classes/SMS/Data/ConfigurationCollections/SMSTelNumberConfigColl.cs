using System;
using System.Configuration;

namespace JalleRio.Lib.Classes.SMS.Data.ConfigurationCollections
{
    /// <summary>
    /// This class represents a configuration collection of SMS telephone numbers.
    /// </summary>
    public class SMSTelNumberConfigColl : ConfigurationElementCollection
    {
        /// <summary>
        /// CreateNewElement.
        /// </summary>
        /// <returns></returns>
        protected override ConfigurationElement CreateNewElement()
        {
            return new SMSTelNumber();
        }

        /// <summary>
        /// GetElementKey.
        /// </summary>
        /// <param name="element"></param>
        /// <returns></returns>
        protected override Object GetElementKey(ConfigurationElement element)
        {
            // The raw Number string is the key, so "0612345678" and "06 12345678" are separate
            // entries, although both parse to the same value.
            return ((SMSTelNumber)element).Number;
        }

        /// <summary>
        /// Add an item.
        /// </summary>
        /// <param name="item"></param>
        public void Add(SMSTelNumber item)
        {
            // Removed first, so adding an element already in the collection replaces it instead of
            // meeting an existing key.
            this.Remove(item);
            this.BaseAdd(item, false);
        }

        /// <summary>
        /// Remove an item.
        /// </summary>
        /// <param name="item"></param>
        public void Remove(SMSTelNumber item)
        {
            if (this.BaseIndexOf(item) >= 0)
                this.BaseRemove(item.Number);
        }
    }
}
