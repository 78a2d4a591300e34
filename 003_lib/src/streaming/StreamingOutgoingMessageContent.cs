/*
 * Pairs an outgoing message's data with its IdxListKey and a flag saying whether it is to be sent;
 * the constructor only stores the three values.
 */
namespace lib.streaming
{
    public class StreamingOutgoingMessageContent
    {
        public IdxListKey Key;
        public object Data;
        public bool toSend;

        public StreamingOutgoingMessageContent(IdxListKey a_key, object a_data, bool a_to_send)
        {
            Key = a_key;
            Data = a_data;
            toSend = a_to_send;
        }
    }
}
