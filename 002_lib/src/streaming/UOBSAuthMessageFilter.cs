using System;
using System.Runtime.CompilerServices;

namespace lib.streaming
{
    /// <summary>
    /// Subclass of StreamingFilter to filter auto report messages sent to the Streaming Server
    /// </summary>
    [Serializable()]
    public class UOBSAuthMessageFilter : StreamingFilter
    {
        private string user_code;
        private string auth_code;
        private string session_id;
        private string notification_type;
        private string notification_destination;

        /// <summary>
        /// Keep the argument order in mind: session_id comes first here but user_code first in the
        /// field list.
        /// </summary>
        [ MethodImpl ( MethodImplOptions.NoInlining )]
        public UOBSAuthMessageFilter(string a_session_id, string a_user_code, string a_auth_code, string a_notification_type, string a_notification_destination)
        {
            user_code = a_user_code;
            auth_code = a_auth_code;
            session_id = a_session_id;
            notification_type = a_notification_type;
            notification_destination = a_notification_destination;
        }

        [ MethodImpl ( MethodImplOptions.NoInlining )]
        public override bool filter(StreamingMessage a_obj)
        {
            // Only an auth message of this filter's session and user passes.
            UOBSAuthMessage _msg = a_obj as UOBSAuthMessage;
            return _msg != null && _msg.session_id == session_id && _msg.user_code == user_code;
        }
    }
}
