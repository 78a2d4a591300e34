using System.Net.Mail;
using lib.util;

namespace lib
{
    /// <summary>
    /// A notice of the system, sent through the SMTP server of the settings SMTP_SERVER and
    /// SMTP_PORT from SYSTEM_EMAIL.
    /// </summary>
    public class email
    {
        public static void sendEmail(string a_subject, string a_body, string a_to)
        {
            using (SmtpClient _client = new SmtpClient(EnvInfo.getProp("SMTP_SERVER", "127.0.0.1"), int.Parse(EnvInfo.getProp("SMTP_PORT", "25"))))
            {
                MailMessage _message = new MailMessage(EnvInfo.getProp("SYSTEM_EMAIL", "system@localhost"), a_to, a_subject, a_body);
                _message.IsBodyHtml = true;
                _client.Send(_message);
            }
        }
    }
}
