/*
 * SMTP and notification settings stored as attributes of a configuration element. Each getter
 * reads the raw value through the element indexer and converts it with ToString and TryParse. An
 * unparsable value therefore falls back to false for a flag and to 25 for the port instead of
 * throwing. EmailController reads these settings from the default user configuration for each
 * queued report, and Clone makes a detached copy.
 */
using System;
using System.Configuration;

namespace JalleRio.ZendeNia.Lib.Email.Data
{
    public class EmailSettings : ConfigurationElement, System.ICloneable
    {

        [ConfigurationProperty("Enabled", DefaultValue = false)]
        public bool Enabled
        {
            // bool.TryParse accepts only "True" or "False" in any casing, with optional
            // surrounding whitespace. Any other text leaves b false.
            get
            {
                bool b = false;
                bool.TryParse(this["Enabled"].ToString(), out b);
                return b;
            }
            set { this["Enabled"] = value; }
        }

        [ConfigurationProperty("SMTPServer")]
        public string SMTPServer
        {
            get { return this["SMTPServer"].ToString(); }
            set { this["SMTPServer"] = value; }
        }

        [ConfigurationProperty("SMTPPort")]
        public int SMTPPort
        {
            get
            {
                // A failed parse sets x to 0 and overwrites the initial 25, so the 0 check is what
                // supplies the fallback. For example, "abc" and "0" both give port 25, while "587"
                // gives 587.
                int x = 25;
                int.TryParse(this["SMTPPort"].ToString(), out x);
                if (x == 0) x = 25;
                return x;
            }

            set { this["SMTPPort"] = value; }
        }

        [ConfigurationProperty("SMTPAutorisationEnabled", DefaultValue = false)]
        public bool SMTPAutorisationEnabled
        {
            get
            {
                bool b = false;
                bool.TryParse(this["SMTPAutorisationEnabled"].ToString(), out b);
                return b;
            }
            set { this["SMTPAutorisationEnabled"] = value; }
        }

        [ConfigurationProperty("SMTPAutorisationUsername")]
        public string SMTPAutorisationUsername { get => this["SMTPAutorisationUsername"].ToString(); set => this["SMTPAutorisationUsername"] = value; }

        /// <summary>
        /// EmailController passes the username and this password to NetworkCredential only when
        /// SMTPAutorisationEnabled is true.
        /// </summary>
        [ConfigurationProperty("SMTPAutorisationPassword")]
        public string SMTPAutorisationPassword { get => this["SMTPAutorisationPassword"].ToString(); set => this["SMTPAutorisationPassword"] = value; }

        [ConfigurationProperty("SMTPSslEnabled", DefaultValue = false)]
        public bool SMTPSslEnabled
        {
            get
            {
                bool b = false;
                bool.TryParse(this["SMTPSslEnabled"].ToString(), out b);
                return b;
            }
            set { this["SMTPSslEnabled"] = value; }
        }

        /// <summary>
        /// SendEmailWhenSuccess and SendEmailWhenFailed are stored and cloned here, but
        /// EmailController's sending path does not read them.
        /// </summary>
        [ConfigurationProperty("SendEmailWhenSuccess", DefaultValue = false)]
        public bool SendEmailWhenSuccess
        {
            get
            {
                bool b = false;
                bool.TryParse(this["SendEmailWhenSuccess"].ToString(), out b);
                return b;
            }

            set
            {
                this["SendEmailWhenSuccess"] = value;
            }
        }

        [ConfigurationProperty("SendEmailWhenFailed", DefaultValue = false)]
        public bool SendEmailWhenFailed
        {
            get
            {
                bool b = false;
                bool.TryParse(this["SendEmailWhenFailed"].ToString(), out b);
                return b;
            }

            set
            {
                this["SendEmailWhenFailed"] = value;
            }
        }

        [ConfigurationProperty("FromEmailAddress")]
        public string FromEmailAddress { get => this["FromEmailAddress"].ToString(); set => this["FromEmailAddress"] = value; }


        /// <summary>
        /// Copies each setting except Enabled, which the new element leaves at its default of
        /// false. The copy is a new element that belongs to no configuration section, so changing
        /// it leaves the loaded settings as they were.
        /// </summary>
        public object Clone()
        {
            return new EmailSettings()
            {
                SMTPServer = this.SMTPServer,
                SMTPPort = this.SMTPPort,
                SMTPAutorisationEnabled = this.SMTPAutorisationEnabled,
                SMTPAutorisationUsername = this.SMTPAutorisationUsername,
                SMTPAutorisationPassword = this.SMTPAutorisationPassword,
                SendEmailWhenSuccess = this.SendEmailWhenSuccess,
                SendEmailWhenFailed = this.SendEmailWhenFailed,
                SMTPSslEnabled = this.SMTPSslEnabled,
                FromEmailAddress = this.FromEmailAddress
            };
        }

    }
}
