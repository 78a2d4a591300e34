using System;
using System.Collections.Generic;
using System.Net.Mail;
using lib.ui.appform;

namespace lib.xml.send
{
    /// <summary>
    /// Sends the send-document screen's messages to the SMTP server "host" or "host:port".
    /// </summary>
    public class SmtpMailer
    {
        private string smtpServerName;

        public void setSmtpServerName(string a_server)
        {
            smtpServerName = a_server;
        }

        public void startSend(object a_script_engine, IList<UIViewSendDoc.MailMessageWithFileAttachmentPath> a_list)
        {
            string[] _server = smtpServerName.Split(':');
            using (SmtpClient _client = new SmtpClient(_server[0], _server.Length > 1 ? int.Parse(_server[1]) : 25))
                foreach (UIViewSendDoc.MailMessageWithFileAttachmentPath _msg in a_list)
                    _client.Send(_msg.a_msg);
        }
    }
}
