/*
 * Declares email sending as a designer-capable Component, with the SMTP server chosen by notify
 * code. EmailService keeps a site and an SMTPRoutingManager. Its sendEmail and sendEmails
 * overloads take one Email or an IList of them, optionally with an attachment server path or an
 * explicit SMTP server and credential string. SMTPRoutingManager keeps EmailServerBase entries in
 * a string-keyed dictionary beside a list of SMTPRouting rows. Each row maps one or more
 * '|'-separated notify codes to a single SMTP id and rates itself against a given code as 2, 1 or
 * 0.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

using lib.exception;
using lib.info;
using lib.util;
using MySql.Data.MySqlClient;
using lib.proxy;


namespace lib.service {
    public class EmailService : System.ComponentModel.Component, IEmailService, IService {
        private String site;

        private System.ComponentModel.IContainer components;
        private SMTPRoutingManager smtpManager;

        /// <summary>
        /// Both constructors, with or without a container, run the same init, so an instance starts
        /// the same way whichever one is used.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public EmailService(System.ComponentModel.IContainer container) {
            init();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public EmailService() {
            init();
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
private void InitializeComponent() {}

        #endregion

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
private void init() {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public void connectServerService() {}

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public void sendEmails(IList a_list) {}

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public void sendEmails(IList a_list,String a_attach_server_path) {}

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public void sendEmail(lib.info.Email a_email) {}

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public void sendEmail(lib.info.Email a_email,String a_attach_server_path) {}
        
        /// <summary>
        /// These forms take the SMTP server and a single combined user-and-password string from the
        /// caller, next to the list or Email and the attachment path.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public void sendEmails(String a_smtp_server, String a_smtp_user_and_pwd, IList a_list, String a_attach_server_path) {}

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public void sendEmail(String a_smtp_server, String a_smtp_user_and_pwd, lib.info.Email a_email, String a_attach_server_path) {}
    }

    public class SMTPRoutingManager {
        private string _site;
        private object _loadingLock;
        /// <summary>
        /// Keyed by string, the same type as the a_smtpID that addSMTP and getEmailServer take.
        /// </summary>
        private Dictionary<string, EmailServerBase> _servers;
        /// <summary>
        /// A List, so routing rows keep the order in which they were added, and duplicate rows are
        /// allowed.
        /// </summary>
        private List<SMTPRouting> _routings;

        public string SiteCode
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
set { }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
get { return null; }
        }

        public int RoutingCount
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
get { return 0; }
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public void loadSettings(string a_site) {}
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public void clearSMTP() { }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public void clearRouting() { }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public void addSMTP(string a_smtpID, string a_smtpClass, string a_smtpServer, string a_smtpUserPassword, string a_smtpSecurityMode, int a_smtpTimeout, string a_emailFrom) { }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public void addRouting(string a_notifyCode, string a_smtpId) { }
        /// <summary>
        /// Takes both an SMTP id and a notify code. A row exposes its id through SMTPRouting.SMTPID
        /// and scores a notify code through getPriorityRating.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public EmailServerBase getEmailServer(string a_smtpID, string a_notifyCode) { return null; }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public SMTPRoutingManager() { }
    }

    /// <summary>
    /// One routing row. Its fields are written only by the constructor, so a row does not change
    /// after it is built.
    /// </summary>
    public class SMTPRouting {
        private string _smtpID;
        private string _notifyCode;
        private string[] _notifyCodes;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public SMTPRouting(string a_notifyCode, string a_smtpID) {
            // An empty code becomes the literal ALL, which is what getPriorityRating tests for,
            // and only that exact upper-case spelling acts as the wildcard. A null code is not
            // equal to string.Empty, so it stays null, and the Contains call below then throws
            // NullReferenceException.
            this._notifyCode = string.Empty.Equals(a_notifyCode) ? "ALL" : a_notifyCode;
            // Stored as given, with no default for an empty or null id.
            this._smtpID = a_smtpID;

            // Example: "A|B" gives {"A","B"} and "A" gives {"A"}. "A||B" gives {"A","","B"}
            // because Split keeps empty entries, and nothing is trimmed, so "A| B" holds " B" with
            // its leading space.
            this._notifyCodes = this._notifyCode.Contains("|") ? this._notifyCode.Split('|') : new string[] { this._notifyCode };
        }

        public string SMTPID
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
get { return this._smtpID; }
        }

        /// <summary>
        /// Rates this row for one notify code: 2 when its list names the code, 1 when the row is
        /// for ALL codes, 0 when it does not apply. The value is unsigned, so it is never negative.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public uint getPriorityRating(string a_notifyCode) { return Array.IndexOf(this._notifyCodes, a_notifyCode) >= 0 ? 2u : Array.IndexOf(this._notifyCodes, "ALL") >= 0 ? 1u : 0u; }
    }
}
