// Stand-in for the MessageBird SMS client library (not on NuGet): the members the library calls.
// It does the work locally: each message sent is written as a file (originator, recipients, body)
// into an outbox folder, named by appSettings "MessageBird.Outbox" (default %TEMP%\MessageBird\outbox).
// The balance is read from balance.txt in that folder and lowered by one for each recipient.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using MessageBird.Exceptions;
using MessageBird.Objects;

namespace MessageBird
{
    /// <summary>
    /// SMS client working on the outbox folder.
    /// </summary>
    public class Client
    {
        private static readonly object Locker = new object();

        private Client()
        {
        }

        public static Client CreateDefault(string accessKey)
        {
            if (string.IsNullOrWhiteSpace(accessKey))
            {
                // This stub only rejects a blank key and never sends it anywhere, whereas the
                // MessageBird client passes the key to the MessageBird REST API, which decides
                // whether it is accepted.
                throw new ErrorException("Request not allowed (incorrect access_key)");
            }
            return new Client();
        }

        private static string Outbox
        {
            get
            {
                string folder = ConfigurationManager.AppSettings["MessageBird.Outbox"];
                if (string.IsNullOrWhiteSpace(folder))
                {
                    folder = Path.Combine(Path.GetTempPath(), "MessageBird", "outbox");
                }
                Directory.CreateDirectory(folder);
                return folder;
            }
        }

        private static string BalanceFile => Path.Combine(Outbox, "balance.txt");

        private static decimal ReadBalance()
        {
            if (!File.Exists(BalanceFile))
            {
                throw new ErrorException("No balance available: " + BalanceFile + " is missing");
            }
            decimal amount;
            if (!decimal.TryParse(File.ReadAllText(BalanceFile).Trim(), NumberStyles.Number, CultureInfo.InvariantCulture, out amount))
            {
                throw new ErrorException("Balance in " + BalanceFile + " is not a number");
            }
            return amount;
        }

        public Balance Balance()
        {
            lock (Locker)
            {
                return new Balance { Amount = ReadBalance().ToString(CultureInfo.CurrentCulture) };
            }
        }

        public Message SendMessage(string originator, string body, long[] msisdns)
        {
            if (msisdns == null || msisdns.Length == 0)
            {
                throw new ErrorException("No recipients given");
            }
            lock (Locker)
            {
                decimal balance = ReadBalance();
                Recipients recipients = new Recipients();
                List<Recipient> items = new List<Recipient>();
                foreach (long msisdn in msisdns)
                {
                    // Each recipient costs one unit of the file balance and is marked
                    // DeliveryFailed locally once the balance runs out, whereas with the real
                    // client the cost and delivery status come back from the MessageBird service.
                    Recipient.RecipientStatus status = Recipient.RecipientStatus.DeliveryFailed;
                    if (balance >= 1)
                    {
                        balance -= 1;
                        status = Recipient.RecipientStatus.Sent;
                    }
                    else
                    {
                        recipients.TotalDeliveryFailedCount++;
                    }
                    items.Add(new Recipient { Msisdn = msisdn, Status = status });
                }
                recipients.Items = items.ToArray();

                StringBuilder text = new StringBuilder();
                text.AppendLine("Originator: " + originator);
                text.AppendLine("Recipients: " + string.Join(", ", items.Select(r => r.Msisdn + " (" + r.Status + ")")));
                text.AppendLine();
                text.AppendLine(body);
                string name = "message_" + DateTime.Now.ToString("yyyyMMdd_HHmmss_fff") + "_" + Guid.NewGuid().ToString("N").Substring(0, 8) + ".txt";
                File.WriteAllText(Path.Combine(Outbox, name), text.ToString());
                File.WriteAllText(BalanceFile, balance.ToString(CultureInfo.InvariantCulture));

                return new Message { Originator = originator, Body = body, Recipients = recipients };
            }
        }
    }
}

namespace MessageBird.Objects
{
    public class Balance
    {
        public string Amount { get; set; }
    }

    public class Message
    {
        public string Originator { get; set; }
        public string Body { get; set; }
        public Recipients Recipients { get; set; }
    }

    public class Recipients
    {
        public Recipient[] Items { get; set; }
        public int TotalDeliveryFailedCount { get; set; }
    }

    public class Recipient
    {
        public enum RecipientStatus
        {
            Sent,
            DeliveryFailed
        }

        public long Msisdn { get; set; }
        public RecipientStatus? Status { get; set; }
    }

    public class Error
    {
        public string Description { get; set; }
    }
}

namespace MessageBird.Exceptions
{
    public class ErrorException : Exception
    {
        public ErrorException(string description) : base(description)
        {
            Errors = new List<Error> { new Error { Description = description } };
        }

        public List<Error> Errors { get; }

        public bool HasErrors => Errors.Count > 0;
    }
}
