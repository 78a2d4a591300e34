using System;

namespace lib.streaming
{
    public delegate void StreamingSourceEventHandler(object sender, StreamingSourceEventArgs e);
    public delegate void StreamingSocketListenerEventHandler(object sender, StreamingSocketListenerEventArgs e);
    public delegate void PortForwarderMessageEventHandler(object sender, PortForwarderMessageEventArgs e);

    public class StreamingSourceEventArgs : EventArgs
    {
        public string key;

        public StreamingSourceEventArgs(string a_key)
        {
            key = a_key;
        }
    }
}
