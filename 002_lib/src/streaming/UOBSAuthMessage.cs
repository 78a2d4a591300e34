/*
 * Carries one session's authentication details as a streaming message whose type is always
 * AUTO_NOTIFY. The constructor copies its six arguments into fields, and UOBSAuthMessageFilter
 * lets a message through only when its session_id and user_code equal the filter's own.
 */
using System;
using System.Runtime.CompilerServices;

namespace lib.streaming
{
    /// <summary>
    /// Subclass of StreamingMessage to handle MIDENO verification
    /// </summary>
    [Serializable()]
    public class UOBSAuthMessage : StreamingMessage
    {
        /// <summary>
        /// The filter compares this field and user_code with ==, an ordinal, case-sensitive string
        /// match.
        /// </summary>
        public string session_id;
        public string user_code;
        public string auth_code;
        public string notification_type;
        public string notification_destination;
        private string _siteId;
        /// <summary>
        /// The constructor leaves this false and status_msg null.
        /// </summary>
        public bool verifySuccess;        //adding for verify success or failure.
        public string status_msg;
         
        [ MethodImpl ( MethodImplOptions.NoInlining )]
        public UOBSAuthMessage(string l_session_id, string l_user_code, string l_auth_code, string l_notification_type, string l_notification_destination, string l_site_id)
            : base(StreamingMessageType.AUTO_NOTIFY)
        {
            this.session_id = l_session_id;
            this.user_code = l_user_code;
            this.auth_code = l_auth_code;
            this.notification_type = l_notification_type;
            this.notification_destination = l_notification_destination;
            this._siteId = l_site_id;
        }

        public string siteId
        {
             [ MethodImpl ( MethodImplOptions.NoInlining )]
             get { return null; }
        }


    }
}
