namespace lib.util {
    public abstract partial class SMSServerBase {
        protected SMSServerBase() : this(null) {
        }

        /// <summary>
        /// The gateway's reference or error code: the first field of its reply ("1234|queued"
        /// gives "1234"); "-1" when the reply is empty.
        /// </summary>
        public static string getErrorReturned(string a_return) {
            if (string.IsNullOrEmpty(a_return)) {
                return "-1";
            }
            return a_return.Split('|')[0].Trim();
        }
    }
}
