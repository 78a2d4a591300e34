using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Net.Mail;
using System.Security.Cryptography.X509Certificates;
using System.Security.Authentication;
using System.Net.Security;

using lib.util;
using lib.data;
using lib.info;
using lib.mq;
using Quiksoft.EasyMail.SMTP;

namespace lib.util
{
    /// <summary>
    /// Email server whose every send and save is a no-op, so callers can run the scheduler and
    /// notification paths without any SMTP traffic.
    /// </summary>
    public class DummyEmailServer : EmailServerBase
    {
        #region Component Designer generated code
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;


        /// <summary>
        /// Registers with the designer container before initialising; the container must not be
        /// null.
        /// </summary>
        public DummyEmailServer(System.ComponentModel.IContainer container)
        {
            ///
            /// Required for Windows.Forms Class Composition Designer support
            ///
            container.Add(this);

            InitializeComponent();
        }


        /// <summary>
        /// Accepts a mail client object and ignores it, so this server never holds a connection.
        /// </summary>
        public void initMailkit(object mailkit)
        {

            // do nothing

        }


        private void sendEmailMethod(string a_smtp_server, string a_smtp_user_and_pwd, IList<Email> a_emails, string a_attach_dir, string a_security_mode, int a_smtp_timeout)
        {
            // Do nothing

        }


        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        public DummyEmailServer()
        {
            //
            // Required for Windows.Forms Class Composition Designer support
            //
            InitializeComponent();
        }
        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
        }
        #endregion


        private void init()
        {
            // Do nothing
        }
        private void initEmailServer()
        {
            // Do nothing
        }
        private void debugOut(object a_msg, params object[] a_param)
        {
            // Do nothing
        }

        /// <summary>
        /// Always returns null; any caller that dereferences the result will throw.
        /// </summary>
        private Quiksoft.EasyMail.SMTP.SMTP getSMTPServer()
        {
            return null;
        }
        private Quiksoft.EasyMail.SMTP.EmailMessage constructEmailMessage(Email a_email, string a_attach_dir)
        {
            return null;
        }
        private System.Net.Mail.MailMessage constructMailMessage(Email a_email, string a_attach_dir)
        {
            return null;
        }



        #region Email Server Common
        /// <summary>
        /// Unlike the queued server, this never writes a notification log, so no
        /// SEMT_NOTIFICATION_LOG row appears for mails sent through it.
        /// </summary>
        public override void sendEmail(string a_smtp_server, string a_smtp_user_and_pwd, Email a_email, string a_attach_dir, string a_security_mode, int a_smtp_timeout, ParameterRow a_para,
                   string a_site)
        {

        }

        public override void sendEmail(string a_notifyCode, string a_lang, string a_fromAddr, string a_toAddr, string a_subject, string a_content, IDictionary a_data)
        {
            // Do nothing
        }
        public override void sendEmail(string a_smtp_server, string a_smtp_user_and_pwd, IList<Email> a_email, string a_attach_server_path, string a_securityMode, int a_timeout)
        {
            // Do nothing
        }
        #endregion



        public override void setContainer(IContainer a_container)
        {

        }

        public override void saveEmail(string a_file, Email a_email, string a_attach_dir)
        {
            // Do nothing
        }

        public override void sendEmail(string a_smtp_server, string a_smtp_user_and_pwd, Email a_email, string a_attach_dir, string a_security_mode, int a_smtp_timeout)
        {
            // Do Nothing
        }

        /// <summary>
        /// Accepts a server certificate only when the TLS handshake reported no policy errors at
        /// all.
        /// </summary>
        public bool ValidateServerCertificate(
               object sender,
               X509Certificate certificate,
               X509Chain chain,
               SslPolicyErrors sslPolicyErrors)
        {
            return sslPolicyErrors == SslPolicyErrors.None;
        }
        #endregion


    }
}
