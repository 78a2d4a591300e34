using System;
using System.Security.Cryptography;

namespace lib.security {
    /// <summary>
    /// login.jsp 的 ID 與密碼輸入錯誤時,<br/>
    /// 需要的重新打亂 key1~key5的 option 的序號的資訊。<br/>
    /// </summary>
    [Serializable] public class SecurityServiceLoginInfoWithUserPwdMode {
        /// <summary>
        /// Both fields stay null until set by the caller.
        /// </summary>
        public SecurityServiceLoginInfo info = null;
        /// <summary>
        /// Carries the option order for key1~key5 used on the login retry.
        /// </summary>
        public string pwdMode = null;
    }
}
