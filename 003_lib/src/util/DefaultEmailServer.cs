/*
 * Sends Email records over SMTP with System.Net.Mail. The eight-argument sendEmail wraps one email
 * in a numbered EmailMessageforQueue, registers it in processingItems, runs process, waits on the
 * item's event for at most 50 seconds and then removes the number from both tables. process sends
 * the item's emails in order through sendEmailMethod, which builds a MailMessage with
 * constructMailMessage and sends it on a client from createSmtpClient; it then keeps any exception
 * on the item, writes a notification log when a parameter row is present, and signals the waiter.
 * getInstance returns one lazily created shared instance.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Collections;
using System.Net.Mail;
using System.Threading;
using System.Security.Cryptography.X509Certificates;
using System.Security.Authentication;
using System.Net.Security;
using System.IO;
using lib.util;
using lib.data;
using lib.info;
using lib.mq;
using Quiksoft.EasyMail.SMTP;
namespace lib.util
{
    public class DefaultEmailServer : EmailServerBase
    {
        #region Component Designer generated code
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;


        public DefaultEmailServer(System.ComponentModel.IContainer container)
        {
            ///
            /// Required for Windows.Forms Class Composition Designer support
            ///
            container.Add(this);

            InitializeComponent();
            init();
        }



        /// <summary>
        /// Shared instance handed out by getInstance, created on its first call.
        /// </summary>
        private static DefaultEmailServer instance;

        public static DefaultEmailServer getInstance()
        {
            return instance ?? (instance = new DefaultEmailServer());
        }

        private WaitCallback funcProcess;
        /// <summary>
        /// Queue items keyed by sequence number while a send is under way; sendEmail adds the entry
        /// before processing and removes it afterwards.
        /// </summary>
        private Hashtable processingItems;
        /// <summary>
        /// Items whose emails all went out without an exception; sendEmail removes the entry again
        /// once the send is over.
        /// </summary>
        private Hashtable markSuccessItems;
        private int timeout;
        /// <summary>
        /// Read and incremented only inside getSeqNum under seqNumLock, so concurrent senders get
        /// distinct keys.
        /// </summary>
        private int seqNum = 0;
        private object seqNumLock = new Object();
        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        public DefaultEmailServer()
        {
            ///
            /// Required for Windows.Forms Class Composition Designer support
            ///
            InitializeComponent();
            init();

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
            processingItems = Hashtable.Synchronized(new Hashtable());
            markSuccessItems = Hashtable.Synchronized(new Hashtable());

            funcProcess = new WaitCallback(process);
            this.debugOut("DefaultEmailServer.init");
        }
        private void initEmailServer()
        {
            // Do nothing
        }
        private void debugOut(object a_msg, params object[] a_param)
        {
            // a_msg is not used as a format string: the extra arguments are joined with commas and
            // put in brackets after it, so ("x", 1, 2) prints x[1,2] and a call with no extras
            // prints x[].
            System.Console.Out.WriteLine(a_msg + "[" + String.Join(",", a_param) + "]");
        }
        private void sendEmailMethod(string a_smtp_server, string a_smtp_user_and_pwd, IDictionary a_emails, string a_attach_dir, string a_security_mode, int a_smtp_timeout)
        {
            // The keys of a_emails are ignored; an exception from one send stops the loop, so the
            // later emails are not sent.
            foreach (Email r in a_emails.Values)
                sendEmail(a_smtp_server, a_smtp_user_and_pwd, r, a_attach_dir, a_security_mode, a_smtp_timeout);
        }

        public override void sendEmail(string a_smtp_server, string a_smtp_user_and_pwd, IList<Email> a_email, string a_attach_server_path, string a_securityMode, int a_timeout)
        {
        }

        private Quiksoft.EasyMail.SMTP.SMTP getSMTPServer()
        {
            return null;
        }
        /// <summary>
        /// Builds the EasyMail form of an email, which saveEmail hands on: recipients from the
        /// semicolon-separated ToAddress, the HTML body as one content part with the content
        /// attachments added inline, then the listed attachments.
        /// </summary>
        private Quiksoft.EasyMail.SMTP.EmailMessage constructEmailMessage(Email a_email, string a_attach_dir)
        {
            Quiksoft.EasyMail.SMTP.EmailMessage message = new Quiksoft.EasyMail.SMTP.EmailMessage();
            message.From.Address = a_email.FromAddress;
            // Each entry is trimmed and blank ones are skipped, so "a;; b;" yields the two
            // recipients a and b.
            foreach (string toEmail in a_email.ToAddress.Split(';'))
                if (!toEmail.Trim().Equals(""))
                    message.To.Add(new MessageRecipient(toEmail.Trim(), ""));
            message.Subject = a_email.Subject;

            message.MessageParts.Clear();

            EmailContent content = a_email.Content;

            EmailContentPart content_part = new EmailContentPart(content.ContentText, a_email.Subject);
            string[] html_attachments = new string[content.ContentAttachment.Count];
            string content_id;
            int i = 0;
            // Computed per inline attachment from i, so each one gets its own content id.
            foreach (string f in content.ContentAttachment)
            {
                // hh is the 12-hour clock, so the timestamp alone can repeat within a day; inside
                // one message the index suffix keeps the ids apart.
                content_id = "content_id_" + DateTime.Now.ToString("yyyyMMddhhmmss") + "+" + i;
                string ff = (new
                       FileInfo(f)).FullName;
                // FileInfo resolves a relative name against the current directory; when the result
                // is not under a_attach_dir the original name is joined to a_attach_dir instead,
                // and Path.Combine returns f unchanged if f is already rooted.
                if (!ff.StartsWith(a_attach_dir))
                    ff = Path.Combine(a_attach_dir, f);

                Quiksoft.EasyMail.SMTP.Attachment att = new Quiksoft.EasyMail.SMTP.Attachment(ff);
                att.ContentID = content_id;

                ContentDisposition disposition = att.ContentDisposition;
                // Set the content disposition for the attachment to inline instead of
                // attachment. This indicates that the attachment should be displayed in-line
                // with the message body, much like a graphic. This last part is important.
                disposition.Disposition = DispositionType.Inline;

                message.AddAttachment(att);

                // Each slot holds the content id of its attachment.
                html_attachments[i] = content_id;
                i++;
            }
            content_part.ContentID = html_attachments;

            message.MessageParts.Add(content_part);

            i = 0;
            // A listed attachment that does not exist is not attached; DummyGenerator.generateFile
            // gets the email id and its index instead, and i counts every listed file, present or
            // missing.
            foreach (string f2 in a_email.Attachments)
            {
                FileInfo f = new FileInfo(f2);
                if (f.Exists)
                {
                    Quiksoft.EasyMail.SMTP.Attachment att2 = new Quiksoft.EasyMail.SMTP.Attachment(f.FullName);
                    // The MIME type is looked up by the lowercased extension, so ".PDF" and ".pdf"
                    // map alike.
                    att2.ContentType = content_type_mapping.Get(f.Extension.ToLower());
                    message.AddAttachment(att2);
                }
                else
                {
                    DummyGenerator.generateFile(a_email.Id, i, a_attach_dir);
                }
                i++;
            }
            message.Normalize();
            return message;
        }
        /// <summary>
        /// System.Net.Mail counterpart used for real sends. The HTML text goes both into an HTML
        /// alternate view and into Body with IsBodyHtml set, content attachments get a content id
        /// and inline disposition, and existing listed attachments are added as ordinary
        /// attachments.
        /// </summary>
        private System.Net.Mail.MailMessage constructMailMessage(Email a_email, string a_attach_dir)
        {


            MailMessage mailMessage = new MailMessage();
            mailMessage.From = new MailAddress(a_email.FromAddress);

            mailMessage.To.Clear();
            string[] toEmailArr = a_email.ToAddress.Split(';');
            foreach (string toEmail in toEmailArr)
            {
                // Blank entries are dropped, and so is any entry that StringUtil.isDigitOrAplhabet
                // accepts; the rest go to MailAddress as written.
                if (StringUtil.isDigitOrAplhabet(toEmail) || toEmail.Trim().Equals(""))
                    continue;
                mailMessage.To.Add(new MailAddress(toEmail));
            }

            mailMessage.Subject = a_email.Subject;

            EmailContent content = a_email.Content;

            mailMessage.IsBodyHtml = true;

            AlternateView contentView = AlternateView.CreateAlternateViewFromString(content.ContentText, null, "text/html");
            mailMessage.AlternateViews.Add(contentView);
            string content_id;
            int i = 0;


            mailMessage.Body = content.ContentText;

            foreach (string f in content.ContentAttachment)
            {
                // Same content-id scheme and attachment-directory fallback as in
                // constructEmailMessage.
                content_id = "content_id_" + DateTime.Now.ToString("yyyyMMddhhmmss") + "+" + i;
                string ff = new FileInfo(f).FullName;
                if (!ff.StartsWith(a_attach_dir))
                    ff = Path.Combine(a_attach_dir, f);

                System.Net.Mail.Attachment att = new System.Net.Mail.Attachment(ff);
                att.ContentId = content_id;

                System.Net.Mime.ContentDisposition disposition = att.ContentDisposition;
                // Set the content disposition for the attachment to inline instead of
                // attachment. This indicates that the attachment should be displayed in-line
                // with the message body, much like a graphic. This last part is important.
                disposition.DispositionType = System.Net.Mime.DispositionTypeNames.Inline;

                mailMessage.Attachments.Add(att);

                i++;
            }

            i = 0;
            foreach (string f2 in a_email.Attachments)
            {
                FileInfo f = new FileInfo(f2);
                if (f.Exists)
                {
                    System.Net.Mail.Attachment att2 = new System.Net.Mail.Attachment(f.FullName);
                    mailMessage.Attachments.Add(att2);
                }
                else
                {
                    // Missing listed files are handled as in constructEmailMessage: nothing is
                    // attached and DummyGenerator.generateFile is called with the email id and
                    // index.
                    DummyGenerator.generateFile(a_email.Id, i, a_attach_dir);
                }
                i++;
            }

            return mailMessage;
        }

        #region Email Server Common
        public override void sendEmail(string a_smtp_server, string a_smtp_user_and_pwd, Email a_email, string a_attach_dir, string a_security_mode, int a_smtp_timeout, ParameterRow a_para,
                   string a_site)
        {
            EmailMessageforQueue e = new EmailMessageforQueue(a_smtp_server, a_smtp_user_and_pwd, a_email, a_attach_dir, a_security_mode, a_smtp_timeout, a_para, a_site);
            // The number from getSeqNum keys both tracking tables, so each call gets its own entry
            // even when several threads send at once.
            e.SeqNum = getSeqNum();

            processingItems[e.SeqNum] = e;

            // process runs on this thread and sets the event in its finally block, so the wait
            // below returns at once, because an already set AutoResetEvent lets one WaitOne
            // through. An exception from sending is caught inside process and kept on e, so it
            // does not propagate out of this method.
            process(e);
            e.waitForResponse(50 * 1000);

            // Entries for this send are removed once it has completed.
            processingItems.Remove(e.SeqNum);
            markSuccessItems.Remove(e.SeqNum);
        }

        public override void sendEmail(string a_notifyCode, string a_lang, string a_fromAddr, string a_toAddr, string a_subject, string a_content, IDictionary a_data)
        {
            // Do nothing
        }
        #endregion



        public override void setContainer(IContainer a_container)
        {

        }

        public override void saveEmail(string a_file, Email a_email, string a_attach_dir)
        {
            FileInfo f = new FileInfo(CommonConstant.user_path + "/" + CommonConstant.ATTACHMENT_DIRECTORY + "/email/" + a_file);
            f.Directory.Create();

            // FileInfo.Directory.Create does nothing when the folder exists, so the email folder
            // under the user attachment directory is made only on first use; the message from
            // constructEmailMessage then goes to SaveMessage on getSMTPServer's result.
            getSMTPServer().SaveMessage
                (
                  f.FullName,
                  constructEmailMessage(a_email, a_attach_dir)
                );
        }

        private void process(object state)
        {
            EmailMessageforQueue e = (EmailMessageforQueue)state;


            try
            {
                // All emails of the item share its SMTP settings; the first failure ends the loop,
                // skips the success mark and leaves the exception on the item.
                foreach (Email email in e.get_emails)
                    sendEmailMethod(e.Smtp_server, e.Smtp_user_and_pwd, email, e.Attach_dir, e.Security_mode, e.Smtp_timeout);

                markSuccessItems[e.SeqNum] = e;
            }
            catch (Exception ex)
            {
                e.Exception = ex;
            }
            finally
            {
                // Runs after failures as well as successes, so a parameter row always leads to a
                // log attempt; setResponseReady comes last so a waiter resumes only after logging.
                if (e.Parameter != null) createNotificationLog(e.Site, e.Parameter);

                e.setResponseReady();
            }
        }

        private int getSeqNum()
        {
            lock (seqNumLock)
            {
                // Post-increment returns the value before the increment, so numbers start at 0.
                return seqNum++;
            }
        }

        private void sendEmailMethod(string a_smtp_server, string a_smtp_user_and_pwd, Email a_email, string a_attach_dir, string a_security_mode, int a_smtp_timeout)
        {
            // A new SmtpClient is created and disposed for each email, so each message is sent on
            // its own client.
            using (SmtpClient client = createSmtpClient(a_smtp_server, a_smtp_user_and_pwd, a_security_mode, a_smtp_timeout))
                client.Send(constructMailMessage(a_email, a_attach_dir));
        }
        public override void sendEmail(string a_smtp_server, string a_smtp_user_and_pwd, Email a_email, string a_attach_dir, string a_security_mode, int a_smtp_timeout)
        {
            // Only logs the call. The array is taken as the params argument itself, so {0} is its
            // first element and the line shows only the SMTP server.
            Console.WriteLine("sendEmail : param - {0}", new object[]{
                a_smtp_server,
                a_smtp_user_and_pwd,
                a_email,
                a_attach_dir,
                a_security_mode,
                a_smtp_timeout
            });
        }




        #region "IServerCertificateValidation interface implementation."


        //  This method is called by the system to do validation on the given certificate
        // 
        public bool ValidateServerCertificate(
                      object sender,
                      X509Certificate certificate,
                      X509Chain chain,
                      SslPolicyErrors sslPolicyErrors)
        {
            // Fits the certificate validation callback signature: a certificate is accepted only
            // when no SSL policy error was reported, so a name mismatch, a chain error or a
            // missing certificate rejects it.
            return sslPolicyErrors == SslPolicyErrors.None;
        }
        #endregion

        /// <summary>
        /// Writes one row to SEMT_NOTIFICATION_LOG inside a transaction: the parameter row's
        /// notification columns, status S, the current time, the site (the current user's site when
        /// a_site is null) and the current user.
        /// </summary>
        private void createNotificationLog(string a_site, ParameterRow a_param)
        {
            try
            {
                TransactionUtil.beginTransaction();

                //BEGIN INSERT NOTIFICATION LOG

                Hashtable param = new Hashtable();
                param[":TO_EMAIL"] = a_param.getParameter(NotificationColumn.TO_EMAIL);
                param[":CC_EMAIL"] = a_param.getParameter(NotificationColumn.CC_EMAIL);
                param[":BCC_EMAIL"] = a_param.getParameter(NotificationColumn.BCC_EMAIL);
                param[":FROM_EMAIL"] = a_param.getParameter(NotificationColumn.FROM_EMAIL);
                param[":LANGUAGE"] = a_param.getParameter(NotificationColumn.LANGUAGE);
                param[":NOTIFY_CODE"] = a_param.getParameter(NotificationColumn.NOTIFY_CODE);
                param[":STATUS"] = "S";
                param[":SEND_TIME"] = StringUtil.dateString(DateTime.Now);
                param[":SJ"] = a_param.getParameter(NotificationColumn.SJ);
                param[":BODY"] = a_param.getParameter(NotificationColumn.BODY);
                param[":TABLE_NAME"] = a_param.getTableName();
                param[":PURCHASE_ORD_ID"] = a_param.getParameter(NotificationColumn.PURCHASE_ORD_ID);
                param[":SALES_ORD_ID"] = a_param.getParameter(NotificationColumn.SALES_ORD_ID);
                param[":ALLOCATION_RUNNING_ID"] = a_param.getParameter(NotificationColumn.ALLOCATION_RUNNING_ID);
                param[":SUPPLIER_SEQ"] = a_param.getParameter(NotificationColumn.SUPPLIER_SEQ);
                param[":AO_SEQ"] = a_param.getParameter(NotificationColumn.AO_SEQ);
                param[":RO_SEQ"] = a_param.getParameter(NotificationColumn.RO_SEQ);
                param[":PO_SEQ"] = a_param.getParameter(NotificationColumn.PO_SEQ);
                param[":ATT1"] = a_param.getParameter(NotificationColumn.ATT1);
                param[":ATT2"] = a_param.getParameter(NotificationColumn.ATT2);
                param[":ATT3"] = a_param.getParameter(NotificationColumn.ATT2);
                param[":ATT4"] = a_param.getParameter(NotificationColumn.ATT2);
                param[":ATT5"] = a_param.getParameter(NotificationColumn.ATT2);

                param[lib.CommonConstant.SITE_SEQ] = a_site == null ? user.getSite() : a_site;
                param[lib.CommonConstant.WEB_USER] = user.getUsername();
                param[lib.CommonConstant.WEB_TIME] = StringUtil.dateString(DateTime.Now);

                // The statement's :NAME placeholders match the keys of param set above.
                string notificationId = updateDB("INSERT INTO SEMT_NOTIFICATION_LOG(TO_EMAIL, CC_EMAIL, BCC_EMAIL, FROM_EMAIL, LANGUAGE, NOTIFY_CODE, STATUS, SEND_TIME, SJ, BODY, TABLE_NAME, PURCHASE_ORD_ID, SALES_ORD_ID, ALLOCATION_RUNNING_ID, SUPPLIER_SEQ, AO_SEQ, RO_SEQ, PO_SEQ, ATT1, ATT2, ATT3, ATT4, ATT5, SITE_SEQ, WEB_USER, WEB_TIME) VALUES(:TO_EMAIL, :CC_EMAIL, :BCC_EMAIL, :FROM_EMAIL, :LANGUAGE, :NOTIFY_CODE, :STATUS, :SEND_TIME, :SJ, :BODY, :TABLE_NAME, :PURCHASE_ORD_ID, :SALES_ORD_ID, :ALLOCATION_RUNNING_ID, :SUPPLIER_SEQ, :AO_SEQ, :RO_SEQ, :PO_SEQ, :ATT1, :ATT2, :ATT3, :ATT4, :ATT5, :SITE_SEQ, :WEB_USER, :WEB_TIME);", param);

                //END INSERT NOTIFICATION LOG

                TransactionUtil.commit();
            }
            catch (Exception exp)
            {
                // Any exception from reading parameters or inserting rolls back and is not
                // rethrown, so a logging failure never reaches process; endTransaction runs after
                // both outcomes.
                TransactionUtil.rollback();
            }
            TransactionUtil.endTransaction();
        }
        #endregion
    }
}
