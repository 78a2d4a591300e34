/*
 * Defines workers bound to one client StreamingSocket that share a pause gate: a ManualResetEvent
 * that starts signalled, is reset by doPause, and blocks waitRunning while it is reset.
 * SocketReceiver runs a background thread that reads a 4-byte length prefix and then exactly that
 * many bytes. It deserializes those bytes to a QueuedMessage and hands it to the QueueManager
 * service under the message's queue type. Any exception, end of stream included, ends that loop
 * silently. The sender, uploader and condition workers only hold the socket, and the sender also
 * holds a set of transport layers; their start methods do nothing.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Threading;
using lib.info;
using lib.queue;
using lib.streaming;
using lib.util;

namespace lib.socket
{
    /// <summary>
    /// A worker on a queue manager's client socket; it does its work only while not paused.
    /// </summary>
    public class SocketWorker : HasProperty, ISocketTransportLayer
    {
        protected StreamingSocket socket;
        protected KeyItemProcess threads;
        /// <summary>
        /// Starts signalled, so a worker runs until doPause resets it.
        /// </summary>
        private ManualResetEvent running = new ManualResetEvent(true);

        public SocketWorker(StreamingSocket a_socket, KeyItemProcess a_threads)
        {
            socket = a_socket;
            threads = a_threads;
        }

        public void doPause()
        {
            running.Reset();
        }

        protected void waitRunning()
        {
            running.WaitOne();
        }
    }

    /// <summary>
    /// Reads the queued messages a client sends (a 4-byte length, then the serialized message)
    /// and queues each on the "QueueManager" service.
    /// </summary>
    public class SocketReceiver : SocketWorker
    {
        private IList functionTable;

        public SocketReceiver(StreamingSocket a_socket, IList a_function_table, KeyItemProcess a_threads) : base(a_socket, a_threads)
        {
            functionTable = a_function_table;
        }

        public IContainer getNotAppliedContainer()
        {
            return new Container();
        }

        public void receiveStart()
        {
            // A background thread, so the receive loop does not keep the process alive.
            new Thread(receive) { IsBackground = true }.Start();
        }

        /// <summary>
        /// Loops until an exception is thrown, such as EndOfStreamException from read when the peer
        /// closes. The exception is swallowed and the thread ends.
        /// </summary>
        private void receive()
        {
            try
            {
                while (true)
                {
                    // Checked once per message, so a pause takes effect only between messages and
                    // never in the middle of a read.
                    waitRunning();
                    byte[] length = read(4);
                    // BitConverter uses the machine's byte order, so the prefix must be written in
                    // that order. For example, on a little-endian machine the bytes 0C 00 00 00
                    // give a 12-byte body.
                    QueuedMessage message = (QueuedMessage)Serializer.Deserialize(read(BitConverter.ToInt32(length, 0)));
                    ((lib.queue.QueueManager)getService("QueueManager")).queueMessage(message.queueType, message);
                }
            }
            catch (Exception)
            {
            }
        }

        private byte[] read(int a_len)
        {
            byte[] data = new byte[a_len];
            // Loops because Receive may return fewer bytes than asked for; got is the offset where
            // the next chunk lands.
            for (int got = 0; got < a_len; )
            {
                int n = socket.socket.Receive(data, got, a_len - got, System.Net.Sockets.SocketFlags.None);
                // A result of zero or less means the peer closed; the throw ends the receive loop.
                if (n <= 0)
                    throw new System.IO.EndOfStreamException();
                got += n;
            }
            return data;
        }
    }

    /// <summary>
    /// Sends to a client through its transport layers.
    /// </summary>
    public class SocketSender : SocketWorker
    {
        /// <summary>
        /// An empty array rather than null until setTransportLayers stores the caller's array in
        /// its place.
        /// </summary>
        private ISocketTransportLayer[] transportLayers = new ISocketTransportLayer[0];

        public SocketSender(StreamingSocket a_socket, KeyItemProcess a_threads) : base(a_socket, a_threads)
        {
        }

        public void setTransportLayers(ISocketTransportLayer[] a_layers)
        {
            transportLayers = a_layers;
        }

        public void senderStart()
        {
        }
    }

    public class SocketUploader : SocketWorker
    {
        public SocketUploader(StreamingSocket a_socket, KeyItemProcess a_threads) : base(a_socket, a_threads)
        {
        }

        public void senderStart()
        {
        }
    }

    /// <summary>
    /// Watches a client socket and pauses its receiver and sender.
    /// </summary>
    public class SocketCondition : SocketWorker
    {
        public SocketCondition(StreamingSocket a_socket, KeyItemProcess a_threads) : base(a_socket, a_threads)
        {
        }
    }
}
