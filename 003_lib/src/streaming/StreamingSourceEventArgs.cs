/*
 * Declares the handler delegates for a streaming source, its socket listener and a port forwarder.
 * It also defines the source's event arguments: a string key and the StreamingSocket they concern.
 */
using System;

namespace lib.streaming
{
    public delegate void StreamingSourceEventHandler(object sender, StreamingSourceEventArgs e);
    public delegate void StreamingSocketListenerEventHandler(object sender, StreamingSocketListenerEventArgs e);
    public delegate void PortForwarderMessageEventHandler(object sender, PortForwarderMessageEventArgs e);

    public class StreamingSourceEventArgs : EventArgs
    {
        public string key;
        public StreamingSocket socket;

        public StreamingSourceEventArgs(string a_key, StreamingSocket a_socket)
        {
            key = a_key;
            socket = a_socket;
        }
    }
}
