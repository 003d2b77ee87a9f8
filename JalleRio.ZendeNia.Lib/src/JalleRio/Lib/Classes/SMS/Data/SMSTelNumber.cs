using System;
using System.Configuration;

namespace JalleRio.Lib.Classes.SMS.Data
{
    /// <summary>
    /// This class contains an SMS telephone number.
    /// </summary>
    public class SMSTelNumber : ConfigurationElement, ICloneable
    {
        private SMSSendResult _smsSendResult = default;
        /// <summary>
        /// Constructor.
        /// </summary>
        public SMSTelNumber()
        {
            // Every number starts with code 0, so a number that SendSMS skips still has a result.
            this._smsSendResult = new SMSSendResult(0, "Een SMS is nog niet verstuurd.");
        }

        /// <summary>
        /// Gets or sets the telephone number.
        /// </summary>
        [ConfigurationProperty("TelNumber")]
        public string Number
        {
            get
            {
                return (string)this["TelNumber"];
            }
            set
            {
                this["TelNumber"] = value;
            }
        }

        /// <summary>
        /// Returns the telephone number as a long value.
        /// </summary>
        /// <returns></returns>
        public long GetTelNrAsLong()
        {
            long nr = default;
            // Spaces, dashes, brackets and plus signs are stripped before parsing, and leading
            // zeros are lost: "+31 (6) 12-34" gives 3161234, "0612345678" gives 612345678. Any
            // other character, or a value beyond the long range, leaves 0.
            long.TryParse(Number.Trim().Replace(" ", "").Replace("-", "").Replace("(","").Replace(")","").Replace("+", ""), out nr );
            return nr;
        }

        /// <summary>
        /// Clone.
        /// </summary>
        /// <returns></returns>
        public object Clone()
        {
            SMSTelNumber obj = new SMSTelNumber();

            // Only Number is copied; the clone's result resets to the not-sent default.
            obj.Number = this.Number;

            return obj;
        }

        /// <summary>
        /// Gets or sets the SMS sending result.
        /// </summary>
        public SMSSendResult SMSSendResult
        {
            get
            {
                return this._smsSendResult;
            }
            set
            {
                this._smsSendResult = value;
            }
        }
    }
}
