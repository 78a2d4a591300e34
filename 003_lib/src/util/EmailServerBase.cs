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
    /// Base for e-mail servers; it declares the SMTP settings and a send method that takes an
    /// attachment directory, and leaves container wiring and notify-code sending to subclasses.
    /// </summary>
    public abstract class EmailServerBase : Component, EmailServer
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
        /// The notify-code overload is abstract, so each concrete server defines how a_data fills
        /// in the message.
        /// </summary>
        public abstract void sendEmail(String a_notifyCode, String a_lang, String a_fromAddr,
                                        String a_toAddr, String a_subject, String a_content, System.Collections.IDictionary a_data);

        public string SMTP { get { return null; } set { } }
        public string SMTPUserPassword { get { return null; } set { } }
        public string SMTPSecurityMode { get { return null; } set { } }
        public int SMTPTimeout { get { return 0; } set { } }

        public string EmailFrom { get { return null; } set { } }
    }
}
