/*
 * Holds login state in static fields shared across the whole process, so every reader sees the
 * last value written and nothing resets it automatically.
 */
namespace lib.info
{
    /// <summary>
    /// ログイン情報
    /// </summary>
    public class LoginInfoIM
    {
        public static byte[] Key;

        public static string SessionId;

        public static string Token;

        /// <summary>
        /// Kept as raw bytes, separate from the plain-text Ip string.
        /// </summary>
        public static byte[] EncryptedIp;

        public static lib.security.SecurityServiceBeforeLoginInfo BeforeLoginInfo;
        public static bool EnableAzureSso;

        public static string Site;

        public static string Station;

        public static string Lang;

        public static string UserCode;

        public static string Password;

        public static string Ip;

        /// <summary>
        /// Stored as a string, so numeric use needs parsing first.
        /// </summary>
        public static string Port;

        public static bool IsMarginCalcPermission;
    }
}
