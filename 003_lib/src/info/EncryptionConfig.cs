/*
 * Holds the database and master encryption settings as string fields, null by default.
 */
namespace lib.info
{
    public class EncryptionConfig
    {
        public string DbEncryptionKey = null;
        public string DbEncryptionMethod = null;
        public string MasterEncryptionKey = null;
    }
}
