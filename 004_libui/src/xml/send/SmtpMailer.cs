using System;
using System.Collections.Generic;
using System.Net.Mail;
using lib.ui.appform;

namespace lib.xml.send
{
    /// <summary>
    /// Sends the send-document screen's messages to the SMTP server "host" or "host:port", as the
    /// e-mail servers do.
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
            using (SmtpClient _client = lib.util.EmailServerBase.createSmtpClient(smtpServerName, null, null, 0))
                foreach (UIViewSendDoc.MailMessageWithFileAttachmentPath _msg in a_list)
                    _client.Send(_msg.a_msg);
        }
    }
}
