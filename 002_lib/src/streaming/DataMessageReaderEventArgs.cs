/*
 * Carries one byte array, held by reference, to DataMessageReader event handlers.
 */
namespace lib.streaming
{
    public class DataMessageReaderEventArgs
    {
        public byte[] message;

        public DataMessageReaderEventArgs(byte[] a_message)
        {
            this.message = a_message;
        }
    }
}
