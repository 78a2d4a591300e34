/*
 * These are the key names under which a notification's parameter row holds its email addresses,
 * language, notification code, body, order and sequence references, and the SJ, ATT1 and ATT2
 * entries.
 */
namespace lib.util
{
    /// <summary>
    /// The columns of a notification, under which its parameter row holds them.
    /// </summary>
    public class NotificationColumn
    {
        /// <summary>
        /// Each constant's value is spelled exactly like its name, so the row's column names match
        /// the identifiers used in code.
        /// </summary>
        public const string TO_EMAIL = "TO_EMAIL";
        public const string CC_EMAIL = "CC_EMAIL";
        public const string BCC_EMAIL = "BCC_EMAIL";
        public const string FROM_EMAIL = "FROM_EMAIL";
        public const string LANGUAGE = "LANGUAGE";
        public const string NOTIFY_CODE = "NOTIFY_CODE";
        public const string SJ = "SJ";
        public const string BODY = "BODY";
        public const string PURCHASE_ORD_ID = "PURCHASE_ORD_ID";
        public const string SALES_ORD_ID = "SALES_ORD_ID";
        public const string ALLOCATION_RUNNING_ID = "ALLOCATION_RUNNING_ID";
        public const string SUPPLIER_SEQ = "SUPPLIER_SEQ";
        public const string AO_SEQ = "AO_SEQ";
        public const string RO_SEQ = "RO_SEQ";
        public const string PO_SEQ = "PO_SEQ";
        public const string ATT1 = "ATT1";
        public const string ATT2 = "ATT2";
    }
}
