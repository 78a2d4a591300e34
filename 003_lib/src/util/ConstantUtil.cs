namespace lib.util
{
    public class ConstantUtil
    {
        public const string SLASH = "/";
        public const string EXCLAMATION_MARK = "!";
        /// <summary>
        /// The directions of a file interface item: O and O2 export (out), I imports (in).
        /// </summary>
        public const string O = "O";
        public const string O2 = "O2";
        public const string I = "I";
        /// <summary>
        /// The site profile when the system profile names none.
        /// </summary>
        public const string H = "H";
        /// <summary>
        /// The table of a Files XML document and its file column.
        /// </summary>
        public const string FILES_TABLE_NAME = "Files";
        public const string FILES_TABLE_FILE = "File";
    }
}
