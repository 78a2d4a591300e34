using System;
using System.Collections;
using System.Collections.Generic;
using lib.util;
using lib.info;
using System.ComponentModel;
using System.Security.Cryptography;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;




namespace lib.util
{
    /// <summary>
    /// Base for e-mail servers; it holds the SMTP settings and a send method that takes an
    /// attachment directory, and leaves container wiring to subclasses.
    /// </summary>
    public abstract partial class EmailServerBase : Component, EmailServer
    {
        private string _SMTP;
        private string _SMTPUserPassword;
        private string _SMTPSecurityMode;
        private int _SMTPTimeout;

        private string _EmailFrom;

        /// <summary>
        /// Both capability flags default to true; a subclass overrides them to report otherwise.
        /// </summary>
        public virtual bool isNativeSMTP() { return true; }
        public virtual bool isSupportConnectionPool() { return true; }

        public abstract void setContainer(System.ComponentModel.IContainer a_container);

        public void sendEmail(Email a_email, String a_attach_dir)
        {
        }

        /// <summary>
        /// The notify-code overload sends the content as it is through the server's SMTP settings;
        /// a concrete server may define how a_data fills in the message first.
        /// </summary>
        public virtual void sendEmail(String a_notifyCode, String a_lang, String a_fromAddr,
                                        String a_toAddr, String a_subject, String a_content, System.Collections.IDictionary a_data)
        {
            Email _email = new Email();
            _email.FromAddress = a_fromAddr ?? EmailFrom;
            _email.ToAddress = a_toAddr;
            _email.Subject = a_subject;
            _email.Content.ContentText = a_content;
            sendEmail(SMTP, SMTPUserPassword, _email, null, SMTPSecurityMode, SMTPTimeout);
        }

        public string SMTP { get { return _SMTP; } set { _SMTP = value; } }
        public string SMTPUserPassword { get { return _SMTPUserPassword; } set { _SMTPUserPassword = value; } }
        public string SMTPSecurityMode { get { return _SMTPSecurityMode; } set { _SMTPSecurityMode = value; } }
        public int SMTPTimeout { get { return _SMTPTimeout; } set { _SMTPTimeout = value; } }

        public string EmailFrom { get { return _EmailFrom; } set { _EmailFrom = value; } }
    }
}
