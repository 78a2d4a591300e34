using System.Collections;

namespace lib.util
{
    /// <summary>
    /// A request's variables, kept by key; a value set under a key is read under the same key
    /// whatever the variable is called where it is read.
    /// </summary>
    public class VarValueCollection
    {
        private Hashtable values = new Hashtable();

        public void setValue(object a_scope, string a_var, string a_key, object a_value)
        {
            values[a_key] = a_value;
        }

        public object getValue(object a_scope, string a_var, string a_key)
        {
            return values[a_key];
        }
    }

    /// <summary>
    /// The names of the request variables.
    /// </summary>
    public class VarVal
    {
        public const string KEY_SITEID = "site_id";
        public const string KEY_USERNAME = "username";
        public const string VAR_USERNAME = "$username";
        public const string VAR_CLIENT_ACCID = "$client_acc_id";
        public const string VAR_CLIENT_SESSION = "$client_session";
        public const string VAR_CLIENT_VERSION = "$client_version";
        public const string KEY_CLIENT_APP_KIND = "client_app_kind";
    }
}
