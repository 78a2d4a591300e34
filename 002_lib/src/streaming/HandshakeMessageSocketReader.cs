/*
 * Defines a SocketReader subclass that exposes MessageReceived and SocketDisconnected events, both
 * typed with the DataMessageSocketReader handler delegate, plus settings for header size and
 * message format. It overrides the base class's processMessage and socketDisconnected hooks, which
 * both receive a SocketReaderInfo for the connection.
 */
using System.ComponentModel;
using System.Net.Sockets;
using System.Runtime.CompilerServices;

namespace lib.streaming
{
    public class HandshakeMessageSocketReader : SocketReader
    {
        private DataMessageSocketReader.DataMessageSocketReaderEventHandler messageReceivedHandler;
        private DataMessageSocketReader.DataMessageSocketReaderEventHandler socketDisconnectedHandler;
        private int p_header_size;
        private MessageFormatMethod p_formatMethod;
        private Container components;

        public event DataMessageSocketReader.DataMessageSocketReaderEventHandler MessageReceived
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            add { }
            [MethodImpl(MethodImplOptions.NoInlining)]
            remove { }
        }

        public event DataMessageSocketReader.DataMessageSocketReaderEventHandler SocketDisconnected
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            add { }
            [MethodImpl(MethodImplOptions.NoInlining)]
            remove { }
        }

        /// <summary>
        /// Passes the given IContainer on to the base SocketReader constructor; the parameterless
        /// overload uses the base default constructor instead.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public HandshakeMessageSocketReader(IContainer container) : base(container) { }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public HandshakeMessageSocketReader() : base() { }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void init() { }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeComponent() { }

        /// <summary>
        /// DefaultValue(4) is metadata read by designers and serializers to decide whether the
        /// value differs from its default; it does not itself assign 4 to the property.
        /// </summary>
        [DefaultValue(4)]
        public int headerSize
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return default; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { }
        }
        /// <summary>
        /// As with headerSize, DefaultValue(Binary) only marks Binary as the default for designers
        /// and serializers and sets nothing at runtime.
        /// </summary>
        [DefaultValue(MessageFormatMethod.Binary)]
        public MessageFormatMethod formatMethod
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return default; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { }
        }

        /// <summary>
        /// Overrides the SocketReader hook for a disconnected connection, taking that connection's
        /// SocketReaderInfo.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void socketDisconnected(SocketReaderInfo a_info) { }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void debugOut(object a_msg, params object[] a_param) { }

        /// <summary>
        /// Overrides the SocketReader message hook, taking the same SocketReaderInfo type as
        /// socketDisconnected.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void processMessage(SocketReaderInfo a_info) { }
    }
}
