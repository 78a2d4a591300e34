using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Net;
using System.Net.Mail;
using lib.info;
using lib.security;

namespace lib.util
{
    /// <summary>
    /// Sending over SMTP with System.Net.Mail: the server is "host" or "host:port", the user and
    /// password "user:password", a security mode of SSL or TLS turns on TLS, the timeout is in ms.
    /// </summary>
    public abstract partial class EmailServerBase
    {
        /// <summary>
        /// The security session of the request's thread, whose user the logs name.
        /// </summary>
        protected SecuritySession user
        {
            get { return SecurityServiceUtil.getRequestSecuritySession(); }
        }

        /// <summary>
        /// The content type of an attachment by its file extension.
        /// </summary>
        protected static NameValueCollection content_type_mapping = new NameValueCollection
        {
            { ".pdf", "application/pdf" }, { ".txt", "text/plain" }, { ".csv", "text/csv" }, { ".htm", "text/html" }, { ".html", "text/html" },
            { ".xls", "application/vnd.ms-excel" }, { ".xlsx", "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet" },
            { ".doc", "application/msword" }, { ".rtf", "application/rtf" }, { ".zip", "application/zip" },
            { ".jpg", "image/jpeg" }, { ".png", "image/png" }, { ".gif", "image/gif" }
        };

        /// <summary>
        /// Runs a statement on the server's database; the table's values are bound to the
        /// statement's ":name" parameters by their keys.
        /// </summary>
        protected string updateDB(string a_sql, IDictionary a_params)
        {
            Dao.update(a_sql, a_params);
            return "";
        }

        public virtual void sendEmail(string a_smtp_server, string a_smtp_user_and_pwd, IList<Email> a_emails, string a_attach_dir, string a_security_mode, int a_smtp_timeout)
        {
            using (SmtpClient _client = createSmtpClient(a_smtp_server, a_smtp_user_and_pwd, a_security_mode, a_smtp_timeout))
            {
                foreach (Email _email in a_emails)
                    _client.Send(createMailMessage(_email, a_attach_dir));
            }
        }

        public virtual void sendEmail(string a_smtp_server, string a_smtp_user_and_pwd, Email a_email, string a_attach_dir, string a_security_mode, int a_smtp_timeout)
        {
            using (SmtpClient _client = createSmtpClient(a_smtp_server, a_smtp_user_and_pwd, a_security_mode, a_smtp_timeout))
                _client.Send(createMailMessage(a_email, a_attach_dir));
        }

        public virtual void sendEmail(string a_smtp_server, string a_smtp_user_and_pwd, Email a_email, string a_attach_dir, string a_security_mode, int a_smtp_timeout, lib.data.ParameterRow a_para, string a_site)
        {
            sendEmail(a_smtp_server, a_smtp_user_and_pwd, a_email, a_attach_dir, a_security_mode, a_smtp_timeout);
        }

        /// <summary>
        /// Writes the message to a_file as it would go out.
        /// </summary>
        public virtual void saveEmail(string a_file, Email a_email, string a_attach_dir)
        {
            string _dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(_dir);
            try
            {
                using (SmtpClient _client = new SmtpClient())
                {
                    _client.DeliveryMethod = SmtpDeliveryMethod.SpecifiedPickupDirectory;
                    _client.PickupDirectoryLocation = _dir;
                    _client.Send(createMailMessage(a_email, a_attach_dir));
                }
                File.Copy(Directory.GetFiles(_dir)[0], a_file, true);
            }
            finally
            {
                Directory.Delete(_dir, true);
            }
        }

        protected static SmtpClient createSmtpClient(string a_smtp_server, string a_smtp_user_and_pwd, string a_security_mode, int a_smtp_timeout)
        {
            string[] _server = a_smtp_server.Split(':');
            SmtpClient _client = _server.Length > 1 ? new SmtpClient(_server[0], int.Parse(_server[1])) : new SmtpClient(_server[0]);
            if (!String.IsNullOrEmpty(a_smtp_user_and_pwd))
            {
                int _colon = a_smtp_user_and_pwd.IndexOf(':');
                _client.Credentials = _colon < 0 ? new NetworkCredential(a_smtp_user_and_pwd, "")
                    : new NetworkCredential(a_smtp_user_and_pwd.Substring(0, _colon), a_smtp_user_and_pwd.Substring(_colon + 1));
            }
            _client.EnableSsl = "SSL".Equals(a_security_mode, StringComparison.OrdinalIgnoreCase) || "TLS".Equals(a_security_mode, StringComparison.OrdinalIgnoreCase);
            if (a_smtp_timeout > 0)
                _client.Timeout = a_smtp_timeout;
            return _client;
        }

        /// <summary>
        /// The HTML message of the mail, with its inline files and attachments; the addresses of
        /// ToAddress are separated by ';'.
        /// </summary>
        protected static MailMessage createMailMessage(Email a_email, string a_attach_dir)
        {
            MailMessage _message = new MailMessage();
            _message.From = new MailAddress(a_email.FromAddress);
            foreach (string _to in a_email.ToAddress.Split(';'))
            {
                if (_to.Trim().Length > 0)
                    _message.To.Add(new MailAddress(_to.Trim()));
            }
            _message.Subject = a_email.Subject;
            _message.Body = a_email.Content.ContentText;
            _message.IsBodyHtml = true;
            foreach (string _file in a_email.Content.ContentAttachment)
            {
                Attachment _inline = new Attachment(a_attach_dir == null ? _file : Path.Combine(a_attach_dir, _file));
                _inline.ContentDisposition.Inline = true;
                _message.Attachments.Add(_inline);
            }
            foreach (string _file in a_email.Attachments)
                _message.Attachments.Add(new Attachment(_file));
            return _message;
        }
    }
}
