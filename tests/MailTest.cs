/*
 * Sends real SMTP traffic to a local listener and checks both the delivered message and the row
 * each notification leaves in SEMT_NOTIFICATION_LOG. That row is found and then deleted by a
 * subject made unique with a Guid. The email and notification helpers build the message and the
 * notification row from the same subject, which is what ties the log row to its mail. Routing
 * ratings and the SMS number and reply handling are checked on their own. The SMS send runs in a
 * separate application domain so that it reads its gateway address from a .config file written for
 * that run.
 */
using System;
using System.Collections;
using System.Data;
using System.IO;
using System.Linq;
using lib.data;
using lib.info;
using lib.security;
using lib.service;
using lib.util;
using lib.util.client;
using Smtp;
using SmsGateway;
using Xunit;

namespace tests
{
    /// <summary>
    /// E-mail through an SMTP listener on 127.0.0.1, its notification log, and SMS through a gateway stand-in.
    /// </summary>
    public class MailTest
    {
        /// <summary>
        /// Builds a message from server to client with an HTML body; the subject is the only part
        /// that varies.
        /// </summary>
        private static Email email(string a_subject)
        {
            Email mail = new Email();
            mail.FromAddress = "server@localhost";
            mail.ToAddress = "client@localhost";
            mail.Subject = a_subject;
            mail.Content.ContentText = "<b>statement</b>";
            return mail;
        }

        /// <summary>
        /// The notification row carries the recipient, the STMT notify code and the subject that
        /// the log row is later looked up by.
        /// </summary>
        private static ParameterRow notification(string a_subject)
        {
            ParameterRow row = new ParameterRow();
            row.add(NotificationColumn.TO_EMAIL, "client@localhost");
            row.add(NotificationColumn.NOTIFY_CODE, "STMT");
            row.add(NotificationColumn.SJ, a_subject);
            return row;
        }

        [Fact]
        public void defaultServerSendsAndLogsTheNotification()
        {
            ServerInfo.CurrentDBEngine = DataEngineTest.engine();
            ThreadContext.securitySession = null;
            // The user of this thread session, mailer, is what the log row is expected to record
            // in WEB_USER.
            SecurityServiceUtil.startServerThreadSession(this, Util.CO_SYSTEM_SITE, "mailer");
            string subject = "Statement " + Guid.NewGuid();
            using (SmtpListener smtp = new SmtpListener())
            {
                // The server address is host and port in one string, pointing at the listener's
                // port.
                new DefaultEmailServer().sendEmail("127.0.0.1:" + smtp.Port, null, email(subject), null, null, 5000, notification(subject), Util.CO_SYSTEM_SITE);
                Assert.True(smtp.waitFor(1, 5000));
                Assert.Equal("client@localhost", smtp.Messages[0].To.Single());
                Assert.Contains(subject, smtp.Messages[0].Data);
            }
            Assert.Equal("mailer", DataEngineTest.sql("select WEB_USER from SEMT_NOTIFICATION_LOG where SJ = @sj", "@sj", subject));
            DataEngineTest.sql("delete from SEMT_NOTIFICATION_LOG where SJ = @sj", "@sj", subject);
        }

        [Fact]
        public void statementMailerQueuesAndSends()
        {
            ServerInfo.CurrentDBEngine = DataEngineTest.engine();
            string subject = "E-statement " + Guid.NewGuid();
            // The mailer is started for the system site, and that site is what the log row is
            // later expected to hold in SITE_SEQ.
            PelvodexEStmtMailer mailer = new PelvodexEStmtMailer();
            mailer.start(Util.CO_SYSTEM_SITE);
            using (SmtpListener smtp = new SmtpListener())
            {
                // queueSend is expected to answer 1 for the queued mail, and the mail itself is
                // expected to reach the listener.
                Assert.Equal("1", mailer.queueSend(notification(subject), "127.0.0.1:" + smtp.Port, null, email(subject), null, null, 5000));
                Assert.True(smtp.waitFor(1, 5000));
                Assert.Contains(subject, smtp.Messages[0].Data);
            }
            // The log row can appear after the mail has arrived, so the count is polled up to 50
            // times at 100 ms, about 5 seconds, before the asserts run.
            for (int i = 0; i < 50 && Convert.ToInt32(DataEngineTest.sql("select count(*) from SEMT_NOTIFICATION_LOG where SJ = @sj", "@sj", subject)) == 0; i++)
                System.Threading.Thread.Sleep(100);
            Assert.Equal(Util.CO_SYSTEM_SITE, DataEngineTest.sql("select SITE_SEQ from SEMT_NOTIFICATION_LOG where SJ = @sj", "@sj", subject));
            DataEngineTest.sql("delete from SEMT_NOTIFICATION_LOG where SJ = @sj", "@sj", subject);
        }

        [Fact]
        public void templateServerFillsTheTemplateOfItsNotifyCode()
        {
            using (SmtpListener smtp = new SmtpListener())
            {
                QuasatixEmailServer server = new QuasatixEmailServer();
                server.SMTP = "127.0.0.1:" + smtp.Port;
                // For PWD_RESET the body argument is not used and the template of that notify code
                // is filled from the Name and Date entries; for OTHER the given body is what
                // arrives.
                server.sendEmail("PWD_RESET", "eng", "server@localhost", "client@localhost", "Reset", "unused", new Hashtable { { "Name", "Ann" }, { "Date", "1 May" } });
                server.sendEmail("OTHER", "eng", "server@localhost", "client@localhost", "Other", "as given", new Hashtable { { "Name", "Ann" } });
                Assert.True(smtp.waitFor(2, 5000));
                Assert.Contains("Dear Ann, your password was reset on 1 May.", smtp.Messages[0].Data);
                Assert.Contains("as given", smtp.Messages[1].Data);
            }
        }

        [Fact]
        public void smtpRoutingRatesItsNotifyCodes()
        {
            // A route lists notify codes separated by a bar. A listed code rates 2 and an unlisted
            // code rates 0, while a route with an empty list rates every code 1, so a listing
            // route outranks a catch-all route for the codes it lists.
            SMTPRouting listed = new SMTPRouting("STMT|OTP", "SMTP1");
            SMTPRouting all = new SMTPRouting("", "SMTP2");
            Assert.Equal(2u, listed.getPriorityRating("OTP"));
            Assert.Equal(0u, listed.getPriorityRating("PWD"));
            Assert.Equal(1u, all.getPriorityRating("PWD"));
            Assert.Equal("SMTP1", listed.SMTPID);
        }

        /// <summary>
        /// Runs a_call in a new application domain whose .config holds the appSettings value, as a
        /// user's edited .config would, and returns the "result" it leaves there.
        /// </summary>
        private static object withSetting(string a_name, string a_value, CrossAppDomainDelegate a_call)
        {
            // Each call gets its own temporary .config, so settings never carry over between
            // calls; the value is written into the XML exactly as given.
            string config = Path.GetTempFileName();
            File.WriteAllText(config, "<configuration><appSettings><add key=\"" + a_name + "\" value=\"" + a_value + "\"/></appSettings></configuration>");
            // The new domain uses the same base directory so it loads the same assemblies, and it
            // reads appSettings from the temporary file.
            AppDomain domain = AppDomain.CreateDomain("settings", null, new AppDomainSetup { ApplicationBase = AppDomain.CurrentDomain.BaseDirectory, ConfigurationFile = config });
            try
            {
                // DoCallBack runs a_call inside the new domain, whose statics are separate from
                // this one, so the result comes back only through that domain's data slot.
                domain.DoCallBack(a_call);
                return domain.GetData("result");
            }
            finally
            {
                // The domain is unloaded before the file is deleted, and both steps run even when
                // the call throws.
                AppDomain.Unload(domain);
                File.Delete(config);
            }
        }

        private static void sendSms()
        {
            // Runs inside the settings domain, where SMS_GATEWAY points at the listener.
            PelvodexSMSServer sms = new PelvodexSMSServer();
            sms.start(Util.CO_SYSTEM_SITE);
            AppDomain.CurrentDomain.SetData("result", sms.sendSMS("+852 9123-4567", "Your code is 1234", "eng"));
        }

        [Fact]
        public void smsServerSendsTheRawNumberAndReturnsTheGatewayReference()
        {
            using (SmsGatewayListener gateway = new SmsGatewayListener())
            {
                Assert.Equal("1000", withSetting("SMS_GATEWAY", "127.0.0.1:" + gateway.Port, sendSms));
                // The gateway receives the number with the plus sign, the spaces and the dash
                // removed, so +852 9123-4567 arrives as 85291234567 in field 1, and field 7 holds
                // the message text.
                Assert.Equal("85291234567", gateway.Requests.Single()[1]);
                Assert.Equal("Your code is 1234", gateway.Requests.Single()[7]);
            }
        }

        [Fact]
        public void baseSmsServerDropsTheHongKongPrefixAndDecodesReplies()
        {
            QuasatixSMSServer sms = new QuasatixSMSServer();
            // An 11-digit number starting with 852 loses that prefix, while an 8-digit number is
            // returned unchanged.
            Assert.Equal("91234567", sms.getRawPhoneNumber("85291234567"));
            Assert.Equal("61234567", sms.getRawPhoneNumber("61234567"));
            // A reply of 0 decodes to -1; otherwise the reference is the part before the bar, so
            // 77|sent gives 77.
            Assert.Equal("-1", sms.decodeVendorRef("0"));
            Assert.Equal("77", sms.decodeVendorRef("77|sent"));
        }
    }
}
