namespace JalleRio.Lib.Classes.SMS.Data
{
    /// <summary>
    /// This class represents an SMS telephone number.
    /// </summary>
    public class TelNumber
    {
        private string _telnumber = default;
        private SMSSendResult _smsSendResult = default;

        /// <summary>
        /// Constructor.
        /// </summary>
        public TelNumber()
        {
            // It starts with the same not-sent result (code 0) as SMSTelNumber. This class is a
            // plain object, not a configuration element, and has no numeric parse.
            this._smsSendResult = new SMSSendResult(0, "Een SMS is nog niet verstuurd.");
        }

        /// <summary>
        /// Gets or sets the telephone number.
        /// </summary>
        public string Number
        {
            get
            {
                return this._telnumber;
            }
            set
            {
                this._telnumber = value;
            }
        }

        /// <summary>
        /// Gets or sets the SMS result.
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
