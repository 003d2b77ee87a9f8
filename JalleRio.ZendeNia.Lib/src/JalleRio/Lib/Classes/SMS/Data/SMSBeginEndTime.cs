using System;
using System.Configuration;

namespace JalleRio.Lib.Classes.SMS.Data
{
    /// <summary>
    /// This class contains the begin and end time to send SMS messages.
    /// </summary>
    public class SMSBeginEndTime : ConfigurationElement, ICloneable
    {
        /// <summary>
        /// Default constructor.
        /// </summary>
        public SMSBeginEndTime()
        {
            // The defaults cover the whole day, so sending is allowed until a narrower range is
            // configured. Values go through the indexer so they are stored as the configuration
            // properties.
            TimeSpan startTime = new TimeSpan(0, 0, 0, 0);
            this["SMSStartTime"] = startTime;

            TimeSpan endTime = new TimeSpan(23, 59, 59);
            this["SMSEndTime"] = endTime;
        }

        /// <summary>
        /// Test the current time to be between the set start and endtimes to begin and end sending SMS messages.
        /// </summary>
        /// <returns></returns>
        public bool SMSSendingAllow()
        {
            // Both bounds are inclusive. A start later than the end (e.g. 22:00 to 06:00) never
            // allows sending, because no time of day passes both checks.
            if (DateTime.Now.TimeOfDay < (TimeSpan)this["SMSStartTime"] || DateTime.Now.TimeOfDay > (TimeSpan)this["SMSEndTime"])
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Gets or sets the begin time to send SMS messages.
        /// </summary>
        [ConfigurationProperty("SMSStartTime", DefaultValue = "00:00:00")]
        public TimeSpan SMSBeginTime
        {
            get { return (TimeSpan)this["SMSStartTime"]; }
            set { this["SMSStartTime"] = value; }
        }

        /// <summary>
        /// Gets or sets the end time to send SMS messages.
        /// </summary>
        [ConfigurationProperty("SMSEndTime", DefaultValue = "23:59:59")]
        public TimeSpan SMSEndTime
        {
            get { return (TimeSpan)this["SMSEndTime"]; }
            set { this["SMSEndTime"] = value; }
        }

        /// <summary>
        /// Clone.
        /// </summary>
        /// <returns></returns>
        public object Clone()
        {
            // Only the two times are copied, into a fresh instance.
            SMSBeginEndTime obj = new SMSBeginEndTime();

            obj.SMSBeginTime = this.SMSBeginTime;
            obj.SMSEndTime = this.SMSEndTime;

            return obj;
        }
    }
}
