/*
 * Carries one send request through DefaultEmailServer: SMTP settings, one or more Email records,
 * an optional parameter row and site for the notification log, a sequence number and the outcome.
 * The sender records any exception and calls setResponseReady, while the requesting thread blocks
 * in waitForResponse on the same AutoResetEvent. The SMTP settings have getters only and are fixed
 * by the constructor; the email list can change only through the list get_emails returns.
 */
using System;
using System.Security.Cryptography.X509Certificates;
using System.Threading;
using lib.util;
using lib.data;
using lib.info;
using System.Collections.Generic;

using System.Data.OleDb;



namespace lib.util
{
    public class EmailMessageforQueue
    {
        private string _smtp_server;
        private string _smtp_user_and_pwd;
        private String _attach_dir;
        private string _security_mode;
        private int _smtp_timeout;
        private ParameterRow _para_row;
        private string _site;
        /// <summary>
        /// Starts unset. One Set releases exactly one WaitOne and then resets by itself, so one
        /// waiter per send is woken, and a Set that comes before the wait is kept for that wait.
        /// </summary>
        private AutoResetEvent _responseReady = new AutoResetEvent(false);
        private Exception _exception = null;

        private int _seqNum;
        private String _response;

        /// <summary>
        /// Starts true and changes only through the Processing setter.
        /// </summary>
        private Boolean _processing = true;

        private IList<Email> _emails = new List<Email>();

        public EmailMessageforQueue(string a_smtp_server, string a_smtp_user_and_pwd, Email a_email, string a_attach_dir, string a_security_mode, int a_smtp_timeout, ParameterRow a_para_row, string a_site)
        {
            this._smtp_server = a_smtp_server;
            this._smtp_user_and_pwd = a_smtp_user_and_pwd;
            this._attach_dir = a_attach_dir;
            this._security_mode = a_security_mode;
            this._smtp_timeout = a_smtp_timeout;
            _emails.Add(a_email);

            this._para_row = a_para_row;
            this._site = a_site;
        }

        /// <summary>
        /// Copies the caller's list element by element into this item's own list, so later changes
        /// to a_emails do not affect it, while the Email objects are shared; a null list throws at
        /// Count.
        /// </summary>
        public EmailMessageforQueue(string a_smtp_server, string a_smtp_user_and_pwd, IList<Email> a_emails, string a_attach_dir, string a_security_mode, int a_smtp_timeout, ParameterRow a_para_row, string a_site)
        {
            this._smtp_server = a_smtp_server;
            this._smtp_user_and_pwd = a_smtp_user_and_pwd;
            this._attach_dir = a_attach_dir;
            this._security_mode = a_security_mode;
            this._smtp_timeout = a_smtp_timeout;
            
            for (int i = 0; i < a_emails.Count; i++) {
                Email a_email = a_emails[i];
                _emails.Add(a_email);
            }


            this._para_row = a_para_row;
            this._site = a_site;

        }

        public int SeqNum
        {
            get
            {
                return this._seqNum;
            }
            set
            {
                this._seqNum = value;
            }
        }

        public Boolean Processing
        {
            get
            {
                return this._processing;
            }
            set
            {
                this._processing = value;
            }
        }


        public ParameterRow Parameter
        {
            get
            {
                return this._para_row;
            }
            set
            {
                this._para_row = value;
            }
        }
        public string Site
        {
            get
            {
                return this._site;
            }
            set
            {
                this._site = value;
            }
        }
        public Exception Exception
        {
            get
            {
                return this._exception;
            }
            set
            {
                this._exception = value;
            }
        }
        public string Response
        {
            get
            {
                return this._response;
            }
            set
            {
                this._response = value;
            }
        }

        public String Smtp_server
        {
            get
            {
                return this._smtp_server;
            }
        }

        public String Smtp_user_and_pwd
        {
            get
            {
                return this._smtp_user_and_pwd;
            }
        }

        /// <summary>
        /// The first email of the list; an empty list, for example from the list constructor given
        /// no emails, makes this throw ArgumentOutOfRangeException.
        /// </summary>
        public Email get_email
        {
            get
            {
                return this.get_emails[0];
            }
        }

        public IList<Email> get_emails
        {
            get
            {
                return this._emails;
            }
        }

        public String Attach_dir
        {
            get
            {
                return this._attach_dir;
            }
        }

        public String Security_mode
        {
            get
            {
                return this._security_mode;
            }
        }

        public int Smtp_timeout
        {
            get
            {
                return this._smtp_timeout;
            }
        }


        /// <summary>
        /// Returns when the event is set or after a_timeout_msec milliseconds, whichever comes
        /// first; the result of WaitOne is dropped, so the caller cannot tell which happened.
        /// </summary>
        public void waitForResponse(int a_timeout_msec)
        {
            this._responseReady.WaitOne(a_timeout_msec);
        }

        public void setResponseReady()
        {
            this._responseReady.Set();
        }
    }
}
