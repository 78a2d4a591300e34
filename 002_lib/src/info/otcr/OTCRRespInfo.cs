/*
 * Holds a response file's name together with its raw byte content.
 */
namespace lib.info.otcr
{
    public class OTCRRespInfo
    {
        public string respFileName;
        public byte[] respFileByte;
    }
}
