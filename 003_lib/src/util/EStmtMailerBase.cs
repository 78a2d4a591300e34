/*
 * Abstract component base for statement mail senders. Subclasses must implement two queueSend
 * overloads, one for a list of emails and one for a single email. Each takes the SMTP server,
 * credentials, attachment path, security mode and timeout, and returns a string. start and stop
 * are empty hooks that a subclass can override to bring a sender up for a site and shut it down.
 */
using System.Threading;
using System.Net.Sockets;
using System.Security.Cryptography;

using System.ComponentModel;

using lib.data;
using lib.service;
using lib.ui;
using lib.util;
using lib.mq;


namespace lib.util
{
    // ========================================================================================
    // Definition for Statement Mail Thread
    // ========================================================================================

    public abstract class EStmtMailerBase : System.ComponentModel.Component
    {
        private string _vendorCode;
        private string _defaultVendorCode;

        public EStmtMailerBase(string a_defaultVendorCode)
        {
            _defaultVendorCode = a_defaultVendorCode;
        }

        public string VendorCode
        {
            set { _vendorCode  = value; }
        }

        public virtual void start(string a_site)
        {
        }

        public virtual void stop()
        {
        }

        /// <summary>
        /// Both overloads are abstract, so every concrete sender supplies both; neither one is
        /// routed through the other here.
        /// </summary>
        public abstract string queueSend(ParameterRow a_param, string a_smtp_server, string a_smtp_user_and_pwd, System.Collections.Generic.IList<lib.info.Email> a_emails, string a_attach_server_path, string a_securityMode, int a_timeout);

        public abstract string queueSend(ParameterRow a_param, string a_smtp_server, string a_smtp_user_and_pwd, lib.info.Email a_email, string a_attach_server_path, string a_securityMode, int a_timeout);
    }
}
