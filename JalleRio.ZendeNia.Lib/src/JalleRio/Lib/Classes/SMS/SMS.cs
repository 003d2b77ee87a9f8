/*
 * Sends SMS messages and reads the account balance through the MessageBird client, reporting each
 * outcome as an SMSSendResult code. Each call builds a fresh client from the stored API token.
 * SendSMS checks the token, the number list and the allowed time window, in that order, before it
 * sends anything. It then sends a single message to every usable number and matches the returned
 * recipients back to each SMSTelNumber to set that number's own result. Errors from the library
 * and other exceptions become code 99 instead of being thrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MessageBird;
using JalleRio.Lib.Classes.SMS.Data;
using JalleRio.Lib.Classes.SMS.Data.ConfigurationCollections;

namespace JalleRio.Lib.Classes.SMS
{
    /// <summary>
    /// This class provides the capabilities to send SMS messages.
    /// </summary>
    public class SMS
    {
        /// <summary>
        /// Checked only for null or whitespace at each call, so a missing token gives code 21
        /// rather than an exception.
        /// </summary>
        private string _messagebirdApiToken;
        /// <summary>
        /// Starts as a window from 00:00:00 to 23:59:59, taken from SMSBeginEndTime's constructor,
        /// so sending is allowed all day by default.
        /// </summary>
        private SMSBeginEndTime _smsBeginEndTime = new SMSBeginEndTime();

        /// <summary>
        /// Constructor.
        /// </summary>
        public SMS(string MessageBirdApiToken)
        {
            this._messagebirdApiToken = MessageBirdApiToken;
        }

        /// <summary>
        /// Checks for the current credit balance of the account.
        /// </summary>
        public SMSSendResult CheckOnCredit()
        {
            if (String.IsNullOrWhiteSpace(this._messagebirdApiToken))
            {
                SMSSendResult result = new SMSSendResult(21, "Er is geen API token.");
                return result;
            }
            try
            {
                Client client = Client.CreateDefault(this._messagebirdApiToken);
                // Credit is set only when the balance call succeeds; on failure it keeps its
                // previous value.
                this.Credit = client.Balance().Amount;
                SMSSendResult result = new SMSSendResult(1);
                return result;
            }
            catch (MessageBird.Exceptions.ErrorException ex)
            {
                if (ex.HasErrors)
                {
                    // Only the first reported error is passed on as the description.
                    return new SMSSendResult(99, ex.Errors.First().Description);
                }
                else
                {
                    return new SMSSendResult(99, "Onbekend");
                }
            }
            catch (Exception ex)
            {
                return new SMSSendResult(99, ex.Message);
            }
        }

        /// <summary>
        /// Gets a value that containts the credit balance.
        /// </summary>
        public string Credit { get; private set; }

        /// <summary>
        /// Sends an SMS message to the given TelephoneNumbers collection.
        /// </summary>
        /// <param name="Message"></param>
        /// <param name="Afzender"></param>
        /// <param name="TelephoneNumbers"></param>
        /// <returns></returns>
        public SMSSendResult SendSMS(string Message, string Afzender, SMSTelNumberConfigColl TelephoneNumbers)
        {
            if (String.IsNullOrWhiteSpace(this._messagebirdApiToken))
            {
                SMSSendResult result = new SMSSendResult(21, "Er is geen API token.");
                return result;
            }

            // This runs after the token check, so an empty token together with an empty list gives
            // code 21, not 23.
            if (TelephoneNumbers.Count == 0)
            {
                SMSSendResult result = new SMSSendResult(23, "Geen telefoonnummers opgegeven.");
                return result;
            }

            // Compares the local time of day with the configured window, and code 24 is returned
            // outside it.
            if (!this._smsBeginEndTime.SMSSendingAllow())
            {
                SMSSendResult result = new SMSSendResult(24, "SMS niet verstuurd wegens buiten ingestelde tijden.");
                return result;
            }
            List<long> phoneNumbers = new List<long>();
            foreach (SMSTelNumber tel in TelephoneNumbers)
            {
                // Spaces, dashes, parentheses and plus signs are stripped, so "+31 (6) 12-345678"
                // becomes 31612345678; a number that can't be parsed gives 0 and is skipped.
                long phoneNumber = tel.GetTelNrAsLong();
                if (phoneNumber != 0)
                {
                    phoneNumbers.Add(phoneNumber);
                }
            }
            try
            {
                Client client = Client.CreateDefault(this._messagebirdApiToken);
                // One API call covers all collected numbers.
                var message = client.SendMessage(Afzender, Message, phoneNumbers.ToArray());

                foreach (SMSTelNumber tel in TelephoneNumbers)
                {
                    long phoneNumber = tel.GetTelNrAsLong();
                    if (phoneNumber != 0)
                    {
                        // A recipient matches when its MSISDN ends with the parsed number, so
                        // 31612345678 matches both 612345678 and 31612345678; the first match
                        // wins.
                        MessageBird.Objects.Recipient rec = message.Recipients.Items.FirstOrDefault(a =>
                            {
                                return a.Msisdn.ToString().EndsWith(phoneNumber.ToString());
                            });
                        // A number with no matching recipient keeps its earlier result, which
                        // starts as code 0, "not yet sent".
                        if (rec != null)
                        {
                            if (rec.Status.HasValue && rec.Status.Value == MessageBird.Objects.Recipient.RecipientStatus.Sent)
                            {
                                tel.SMSSendResult = new SMSSendResult(10);
                                continue; // next tel number
                            }
                            // Error
                            if (rec.Status.HasValue)
                            {
                                // Any status other than Sent is stored with code 0 and the status
                                // name as its description.
                                tel.SMSSendResult = new SMSSendResult(0, rec.Status.Value.ToString());
                            }
                            else
                            {
                                tel.SMSSendResult = new SMSSendResult(0, "onbekend");
                            }
                        }
                    }
                }
                // The overall code is 1 either way, and failed deliveries show up only in the
                // description and the per-number results.
                if (message.Recipients.TotalDeliveryFailedCount == 0)
                {
                    SMSSendResult result = new SMSSendResult(1);
                    return result;
                }
                else
                {
                    SMSSendResult result = new SMSSendResult(1, message.Recipients.TotalDeliveryFailedCount.ToString() + " niet afgeleverd.");
                    return result;
                }
            }
            catch (MessageBird.Exceptions.ErrorException ex)
            {
                if (ex.HasErrors)
                {
                    return new SMSSendResult(99, ex.Errors.First().Description);
                }
                else
                {
                    return new SMSSendResult(99, "Onbekend");
                }
            }
            catch (Exception ex)
            {
                return new SMSSendResult(99, ex.Message);
            }
        }

        /// <summary>
        /// Gets or sets the begin time and endtime to send SMS messages.
        /// </summary>
        public SMSBeginEndTime SMSBeginEndTime
        {
            get
            {
                // The window is recreated with its all-day defaults if it was set to null.
                if (this._smsBeginEndTime == null)
                {
                    this._smsBeginEndTime = new SMSBeginEndTime();
                }
                return this._smsBeginEndTime;
            }
            set
            {
                this._smsBeginEndTime = value;
            }
        }
    }
}
