using System;

namespace lib
{
    public class CommonConstant
    {
        /// <summary>
        /// The folder of the program, under which its attachments and files lie.
        /// </summary>
        public static string user_path = AppDomain.CurrentDomain.BaseDirectory;
        public const string ATTACHMENT_DIRECTORY = "attachment";
        public const string HELP_DESK_EMAIL = "-helpdesk@localhost";
        public const string SITE_SEQ = ":SITE_SEQ";
        public const string WEB_USER = ":WEB_USER";
        public const string WEB_TIME = ":WEB_TIME";
        public const string DATA_PROCESS_IS_PROCESSING = "The data process is processing";
        public const string EXPORT_DATA_IS_PROCESSING = "The data export is processing";
    }
}
