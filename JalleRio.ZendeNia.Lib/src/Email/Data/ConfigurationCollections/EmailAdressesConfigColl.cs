/*
 * Configuration collection of recipient addresses, keyed by EmailAddress. EmailController mails a
 * queued report to every entry in it.
 */
using System.Configuration;

namespace JalleRio.ZendeNia.Lib.Email.Data.ConfigurationCollections
{
    public class EmailAdressesConfigColl : ConfigurationElementCollection
    {
        protected override ConfigurationElement CreateNewElement()
        {
            return new EmailData();
        }

        protected override object GetElementKey(ConfigurationElement element)
        {
            return ((EmailData)element).EmailAddress;
        }

        /// <summary>
        /// Add removes an element the collection already holds before re-adding it, so adding the
        /// same element twice leaves one entry.
        /// </summary>
        public void Add(EmailData item)
        {
            this.Remove(item);
            this.BaseAdd(item, false);
        }

        public void Remove(EmailData item)
        {
            if (this.BaseIndexOf(item) > -1)
            {
                this.BaseRemove(item.EmailAddress);
            }
        }
    }
}
