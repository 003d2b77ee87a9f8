namespace JalleRio.Lib.Classes.SMS.Data
{
    /// <summary>
    /// This class contains the SMS sending result.
    /// </summary>
    public class SMSSendResult
    {
        /// <summary>
        /// -1 is not one of the listed codes. Both constructors overwrite it.
        /// </summary>
        private int _errorCode = -1;
        private string _errorDescription = string.Empty;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="ErrorCode">0 - SMSSendResult nog niet uitgevoerd, 1 - geen fout, 10 - SMS afgeleverd, 21 - geen API token, 23 - geen telefoonnummer opgegeven, 99 - Sms error</param>
        public SMSSendResult(int ErrorCode)
        {
            // Besides the listed codes, SMS.SendSMS also returns 24 when the current time is
            // outside the sending window.
            this._errorCode = ErrorCode;
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="ErrorCode">0 - SMSSendResult nog niet uitgevoerd, 1 - geen fout, 10 - SMS afgeleverd, 21 - geen API token, 23 - geen telefoonnummer opgegeven, 99 - Sms error</param>
        /// <param name="ErrorDescription">The error description.</param>
        public SMSSendResult(int ErrorCode, string ErrorDescription)
        {
            this._errorCode = ErrorCode;
            this._errorDescription = ErrorDescription;
        }

        /// <summary>
        /// Gets the error code.
        /// </summary>
        public int ErrorCode
        {
            get
            {
                return this._errorCode;
            }
        }

        /// <summary>
        /// Gets or sets the error description.
        /// </summary>
        public string ErrorDescription
        {
            // The description can change after construction; the code cannot.
            get
            {
                return this._errorDescription;
            }
            set
            {
                this._errorDescription = value;
            }
        }
    }
}
