using System;

namespace lib.streaming
{
    public enum StreamingMessageType
    {
        NORMAL,
        AUTO_NOTIFY
    }

    /// <summary>
    /// A message a streaming source sends to the sockets whose filter accepts it.
    /// </summary>
    [Serializable]
    public class StreamingMessage
    {
        public StreamingMessageType MessageType;
        public object MessageData;
        public int ServiceType;
        public string Site;

        public StreamingMessage()
        {
        }

        public StreamingMessage(StreamingMessageType a_type)
        {
            MessageType = a_type;
        }
    }
}
