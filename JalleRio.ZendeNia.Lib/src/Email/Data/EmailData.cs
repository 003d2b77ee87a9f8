/*
 * One recipient address, held as the EmailAddress attribute of a configuration element and used as
 * its collection key.
 */
using System.Configuration;

namespace JalleRio.ZendeNia.Lib.Email.Data
{
    public class EmailData : ConfigurationElement
    {
        [ConfigurationProperty("EmailAddress")]
        public string EmailAddress
        {
            get { return (string)this["EmailAddress"]; }
            set { this["EmailAddress"] = value; }
        }
    }
}
