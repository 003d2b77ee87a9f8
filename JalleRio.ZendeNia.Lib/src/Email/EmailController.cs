/*
 * Queues job-result reports in a static queue and mails them on a background timer, using the SMTP
 * settings and recipients of the default user configuration. AddNewEmailReport enqueues from any
 * thread. Each controller instance owns a one-shot threading timer whose tick takes at most one
 * report and, when email is enabled, builds an HTML message and sends it. The outcome of each
 * queued send, including configuration problems, goes out through the static EmailSendReport event
 * rather than as an exception. SendTestMail sends at once with explicit settings and lets failures
 * throw, and Dispose ends the tick cycle.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Mail;
using System.Threading;
using JalleRio.ZendeNia.Lib.Configuration;
using JalleRio.ZendeNia.Lib.Email.Data;
using JalleRio.ZendeNia.Lib.Email.Data.ConfigurationCollections;

namespace JalleRio.ZendeNia.Lib.Email
{


    public class EmailController : IDisposable
    {
        /// <summary>
        /// The event is static, so subscribers hear about sends from every controller instance. It
        /// is raised on the timer thread with the report, a success flag and a Dutch error text
        /// that is null on success.
        /// </summary>
        public static event EmailSendReportDelegate EmailSendReport;

        /// <summary>
        /// All instances share this queue, and it is locked on itself for both enqueue and dequeue.
        /// </summary>
        private static Queue<EmailSendData> _senddata = new Queue<EmailSendData>();
        private static readonly string prefix_subject = "[ZendeNiaTool]";

        private Timer _tmr;
        private bool _isdisposed = false;

        public EmailController()
        {
            _tmr = new Timer(new TimerCallback(timerCallBack));
            // The first tick comes after 30 seconds. An infinite period makes the timer one-shot,
            // and each callback schedules the next tick itself, so the ticks of one instance don't
            // overlap.
            _tmr.Change(TimeSpan.FromSeconds(30), TimeSpan.FromMilliseconds(-1));
        }

        private void timerCallBack(Object state)
        {
            // Count is read outside the lock, while the dequeue happens under it. One report is
            // handled per tick, so a backlog drains at about one report every 5 seconds plus the
            // time each send takes.
            if (_senddata.Count > 0)
            {
                EmailSendData tosend;
                lock (_senddata)
                {
                    tosend = _senddata.Dequeue();
                }
                
                // When email is switched off, the dequeued report is dropped and not put back.
                if (UserConfiguration.DefaultUserConfiguration.EmailSettings.Enabled)
                {
                    SendEmailReport(tosend);
                }
            }

            // The timer is rescheduled only while the controller is not disposed, so after Dispose
            // the cycle ends with this tick.
            if (!_isdisposed)
            {
                _tmr.Change(TimeSpan.FromSeconds(5), TimeSpan.FromMilliseconds(-1));
            }
        }

        private void SendEmailReport(EmailSendData tosend)
        {

            // Each check reports the failure through the event and returns, so the report is
            // consumed without a retry.
            if (UserConfiguration.DefaultUserConfiguration.EmailSettings.SMTPServer.Length == 0)
            {
                EmailSendReport?.Invoke(this, tosend, false, "Er is geen SMTP server bekend.");
                return;
            }


            if (UserConfiguration.DefaultUserConfiguration.EmailAdresses.Count == 0)
            {
                // Geen geadresseerde e-mail adressen bekend.
                EmailSendReport?.Invoke(this, tosend, false, "Er zijn geen geadresseerde e-mail adressen bekend.");
                return;
            }

            // The MailAddress constructor throws on a malformed or empty address, and the catch
            // turns any such exception into a failure report.
            MailMessage msg = new MailMessage();
            try
            {
                msg.From = new MailAddress(UserConfiguration.DefaultUserConfiguration.EmailSettings.FromEmailAddress);
                foreach (EmailData item in UserConfiguration.DefaultUserConfiguration.EmailAdresses)
                {
                    msg.To.Add(new MailAddress(item.EmailAddress));
                }
            }
            catch (Exception ex)
            {
                EmailSendReport?.Invoke(this, tosend, false, "Ongeldig e-mail adres. " + ex.Message);
                return;
            }

            // A failure gets high priority and a "FOUT!" subject. Both subjects embed the job
            // description, so JobExecutionObject and its Job must be set.
            if (!tosend.Success)
            {
                msg.Subject = $"{prefix_subject} FOUT! Opdracht '{tosend.JobExecutionObject.Job.GeneralSection.Description}' is niet uitgevoerd.";
                msg.Priority = MailPriority.High;
            }
            else
            {
                msg.Subject = $"{prefix_subject} Opdracht '{tosend.JobExecutionObject.Job.GeneralSection.Description}' is met succes uitgevoerd";
            }

            msg.IsBodyHtml = true;
            if (!tosend.Success)
                msg.Body = GetMessageBody(TypeEmail.Failed, tosend);
            else
                msg.Body = GetMessageBody(TypeEmail.WithSuccess, tosend);


            // The Reply-To address is the sender address again.
            msg.ReplyToList.Add(new MailAddress(UserConfiguration.DefaultUserConfiguration.EmailSettings.FromEmailAddress));


            SmtpClient smtp = new SmtpClient(UserConfiguration.DefaultUserConfiguration.EmailSettings.SMTPServer, UserConfiguration.DefaultUserConfiguration.EmailSettings.SMTPPort);

            // Without authorisation, the client's default credential behaviour is left as it is.
            if (UserConfiguration.DefaultUserConfiguration.EmailSettings.SMTPAutorisationEnabled)
            {
                smtp.UseDefaultCredentials = false;
                smtp.Credentials = new NetworkCredential(UserConfiguration.DefaultUserConfiguration.EmailSettings.SMTPAutorisationUsername,
                                                         UserConfiguration.DefaultUserConfiguration.EmailSettings.SMTPAutorisationPassword);
            }

            smtp.EnableSsl = UserConfiguration.DefaultUserConfiguration.EmailSettings.SMTPSslEnabled;

            // Send errors are caught and reported through the event, so the timer thread keeps
            // running.
            try
            {
                smtp.Send(msg);
                EmailSendReport?.Invoke(this, tosend, true, null);
            }
            catch (Exception ex)
            {
                EmailSendReport?.Invoke(this, tosend, false, "E-mail versturen is misluk. " + ex.Message);
            }

            smtp = null;
        }

        /// <summary>
        /// This is the thread-safe entry point. The report is mailed on a later tick of a live
        /// controller, no sooner than 30 seconds after that controller was created.
        /// </summary>
        public static void AddNewEmailReport(EmailSendData tosend)
        {
            lock (_senddata)
            {
                _senddata.Enqueue(tosend);
            }
        }
                                             

        /// <summary>
        /// Unlike the queued path, nothing is caught here: an invalid address or an SMTP error
        /// throws to the caller, and no event is raised.
        /// </summary>
        public static void SendTestMail(string pSMTPServer, bool pSMTPAutorisation, string pSMTPAutorisationUsername, string pSMTPAutorisationPassword,
                                        int pPort, string pFromAddress, EmailAdressesConfigColl pToAddress, bool pSMTPSslEnabled)
        {

            MailMessage msg = new MailMessage();
            msg.From = new MailAddress(pFromAddress);
            foreach (EmailData item in pToAddress)
            {
                msg.To.Add(new MailAddress(item.EmailAddress));
            }

            msg.Subject = $"{prefix_subject} Test e-mail bericht";
            msg.IsBodyHtml = true;
            msg.Body = GetMessageBody(TypeEmail.Test, null);
            msg.ReplyToList.Add(new MailAddress(pFromAddress));

            SmtpClient smtp = new SmtpClient(pSMTPServer, pPort);

            if (pSMTPAutorisation)
            {
                smtp.UseDefaultCredentials = false;
                smtp.Credentials = new NetworkCredential(pSMTPAutorisationUsername, pSMTPAutorisationPassword);
            }

            smtp.EnableSsl = pSMTPSslEnabled;

            smtp.Send(msg);

            smtp = null;
        }

        private enum TypeEmail
        {
            Test,
            WithSuccess,
            Failed
        }

        /// <summary>
        /// Builds the HTML body. tosend may be null only for Test, because the other two types read
        /// the job's description and start time, and failures also read its error message. Every
        /// branch opens a list that is closed after the shared computer-name item.
        /// </summary>
        private static string GetMessageBody(TypeEmail pTypeEmail, EmailSendData tosend)
        {
            System.Text.StringBuilder s = new System.Text.StringBuilder();
            s.AppendLine("<html><head></head><body>");
            s.AppendLine("<p><b>Bericht van applicatie 'PELLAREL AudioDownload Tool'.</b></p>");

            string s_executietijd = null;
            if (tosend != null)
            {
                // The duration is the end of the execution minus its start. Minutes come from
                // TotalMinutes rounded away from zero and seconds from the Seconds part, so 125
                // seconds gives "02:05 (minuten:seconden)".
                TimeSpan t_execute_duur = tosend.JobExecutionObject.WhenEndExecuting - tosend.JobExecutionObject.WhenStartExecuting;
                s_executietijd = Math.Round(t_execute_duur.TotalMinutes, MidpointRounding.AwayFromZero).ToString("00") + ":" + t_execute_duur.Seconds.ToString("00") + " (minuten:seconden)";
            }


            switch (pTypeEmail)
            {
                case TypeEmail.Test:
                    s.AppendLine("<p>Dit is een test bericht.</p>");
                    s.AppendLine("<ul>");
                    break;

                case TypeEmail.WithSuccess:
                    s.AppendLine($"<p>Opdracht '{tosend.JobExecutionObject.Job.GeneralSection.Description}' is met succes uitgevoerd.</p>");
                    s.AppendLine("<ul>");
                    s.AppendLine($"<li>Tijdstip opdracht gestart: {tosend.JobExecutionObject.WhenStartExecuting.ToString("dd-MM-yyyy HH:mm:ss")}</li>");
                    s.AppendLine($"<li>Tijdsduur uitvoeren van opdracht: {s_executietijd}</li>");
                    break;

                case TypeEmail.Failed:
                    s.AppendLine($"<p>Opdracht '{tosend.JobExecutionObject.Job.GeneralSection.Description}' is mislukt.</p>");
                    s.AppendLine("<ul>");
                    s.AppendLine($"<li>Foutmelding: {tosend.JobExecutionObject.ErrorMessage}</li>");
                    s.AppendLine($"<li>Tijdstip opdracht gestart: {tosend.JobExecutionObject.WhenStartExecuting.ToString("dd-MM-yyyy HH:mm:ss")}</li>");
                    s.AppendLine($"<li>Tijdsduur uitvoeren van opdracht: {s_executietijd}</li>");
                    break;
            }

            s.AppendLine($"<li>Computernaam: {Environment.MachineName}</li>");
            s.AppendLine("</ul>");
            s.AppendLine("</body></html>");
            return s.ToString();

        }

        /// <summary>
        /// Disposes the timer once; later calls do nothing.
        /// </summary>
        public void Dispose()
        {
            if (!_isdisposed)
            {
                if (_tmr != null) _tmr.Dispose();

                _isdisposed = true;
            }
        }
    }
}
