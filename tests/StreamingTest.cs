/*
 * Exercises the streaming layer over loopback TCP: each test takes fresh ports from freePort,
 * connects plain sockets, and reads the bytes a component writes back. A streaming source first
 * sends a 36-character ASCII socket id and then length-prefixed serialized messages. socketId and
 * message parse that stream, so their calls must follow the order in which the source writes. The
 * bridge test also registers a .NET Remoting TCP channel and publishes a centre on it, and undoes
 * both in its finally block.
 */
using System;
using System.Collections;
using System.Net;
using System.Net.Sockets;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;
using System.Text;
using System.Threading;
using lib.info;
using lib.service;
using lib.streaming;
using lib.util;
using Xunit;

namespace tests
{
    /// <summary>
    /// Streaming sources, the broadcast centre bridge, the port forwarder and the
    /// watchdog, on 127.0.0.1.
    /// </summary>
    public class StreamingTest
    {
        /// <summary>
        /// Binding to port 0 lets the OS choose a free port, which is read back and released at
        /// once; the port is only known to have been free at that moment.
        /// </summary>
        internal static int freePort()
        {
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

        private static Socket connect(int a_port)
        {
            Socket socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
            socket.Connect(IPAddress.Loopback, a_port);
            // A five-second timeout makes a missing message fail the test with a SocketException
            // instead of blocking it.
            socket.ReceiveTimeout = 5000;
            return socket;
        }

        private static byte[] read(Socket a_socket, int a_len)
        {
            byte[] data = new byte[a_len];
            // Receive may return fewer bytes than asked for, so this loops until exactly a_len
            // bytes are in the buffer.
            for (int got = 0; got < a_len; )
                got += a_socket.Receive(data, got, a_len - got, SocketFlags.None);
            return data;
        }

        /// <summary>
        /// The socket id a streaming source sends when a client connects.
        /// </summary>
        private static string socketId(Socket a_socket)
        {
            return Encoding.ASCII.GetString(read(a_socket, 36));
        }

        /// <summary>
        /// The data of the next message a streaming source sent.
        /// </summary>
        private static object message(Socket a_socket)
        {
            // The first 4 bytes hold the body length in the machine's byte order; that many bytes
            // are then read and deserialized.
            return Serializer.Deserialize(read(a_socket, BitConverter.ToInt32(read(a_socket, 4), 0)));
        }

        private static StreamingFilter filter(string a_socket_id, int a_service_type, string a_site)
        {
            // Both sockets get the same auth values, so only the socket id, service type and site
            // tell their filters apart.
            StreamingFilter filter = new UOBSAuthMessageFilter("session", "user", "code", "type", "destination");
            filter.setSocketId(a_socket_id);
            filter.setProfile("service type", a_service_type);
            // The site is stored with a leading "$", so "S1" is stored as "$S1".
            filter.setProfile("site broadcast type", "$" + a_site);
            return filter;
        }

        private static StreamingMessage streamingMessage(int a_service_type, string a_site, object a_data)
        {
            return new StreamingMessage { ServiceType = a_service_type, Site = a_site, MessageData = a_data };
        }

        [Fact]
        public void aMessageReachesOnlyTheSocketWhoseFilterMatches()
        {
            BroadcastCentre centre = new BroadcastCentre();
            int port = freePort();
            centre.startListening("127.0.0.1", port);
            try
            {
                Assert.Equal(port, centre.listeningPort);
                using (Socket s1 = connect(port))
                using (Socket s2 = connect(port))
                {
                    // Each socket's id must be read off the stream before its filter is set,
                    // because the filter names the socket it serves.
                    centre.setFilter("one", filter(socketId(s1), 7, "S1"));
                    centre.setFilter("two", filter(socketId(s2), 7, "S2"));

                    centre.sendMsg(streamingMessage(7, "S1", "for site one"));
                    Assert.Equal("for site one", message(s1));
                    // Nothing should arrive for s2, so a short timeout turns the wait into the
                    // expected SocketException.
                    s2.ReceiveTimeout = 500;
                    Assert.Throws<SocketException>(() => s2.Receive(new byte[1]));

                    // s2 must not see this all-site message: the next thing it reads has to be
                    // "for site two".
                    centre.sendMsgToAllSite(streamingMessage(7, "S2", "not for all-site filters"));
                    centre.sendMsg(streamingMessage(7, "S2", "for site two"));
                    s2.ReceiveTimeout = 5000;
                    Assert.Equal("for site two", message(s2));
                }

                StreamingFilter auth = filter("one", 7, "S1");
                // The filter also compares the user, so a message that differs only in its user is
                // rejected.
                Assert.True(auth.filter(new UOBSAuthMessage("session", "user", "code", "type", "destination", "S1")));
                Assert.False(auth.filter(new UOBSAuthMessage("session", "other user", "code", "type", "destination", "S1")));

                EchoReceiver echo = new EchoReceiver();
                int echoPort = freePort();
                echo.startListening("127.0.0.1", echoPort);
                using (Socket s3 = connect(echoPort))
                    Assert.Equal(36, socketId(s3).Length);
                echo.stopListening();
            }
            finally
            {
                centre.stopListening();
            }
        }

        private static bool waitFor(Func<bool> a_condition)
        {
            // Polls every 100 ms for up to 30 seconds and returns the condition's last result, so
            // a timeout reads as false.
            DateTime until = DateTime.Now.AddSeconds(30);
            bool met;
            while (!(met = a_condition()) && DateTime.Now < until)
                Thread.Sleep(100);
            return met;
        }

        [Fact]
        public void theBridgeRelaysTheMastersMessagesAndReconnects()
        {
            int remotingPort = freePort();
            // Channel names must be unique within the process, so the port is appended to the
            // name.
            TcpChannel channel = new TcpChannel(new Hashtable { { "name", "master" + remotingPort }, { "port", remotingPort } }, null, null);
            ChannelServices.RegisterChannel(channel, false);
            BroadcastCentre master = new BroadcastCentre();
            master.startListening("127.0.0.1", freePort());
            RemotingServices.Marshal(master, "master");
            BroadcastCentreBridge bridge = new BroadcastCentreBridge();
            int bridgePort = freePort();
            bridge.startListening("127.0.0.1", bridgePort);
            try
            {
                using (Socket local = connect(bridgePort))
                {
                    StreamingFilter localFilter = filter(socketId(local), 3, "S1");
                    // The filter id "bridge" is the key later passed to getStreamingSocket to find
                    // and close the bridge's link on the master.
                    localFilter.setProfile("filter id", "bridge");
                    bridge.setPrimaryBroadcastCentreInfo("master", "127.0.0.1", remotingPort, localFilter);
                    bridge.setFilter("local", localFilter);
                    Assert.True(waitFor(bridge.isPrimaryBroadcastCentreConnectionReady));

                    master.sendMsg(streamingMessage(3, "S1", "from the master"));
                    Assert.Equal("from the master", message(local));

                    // The master drops the bridge; the bridge's timer connects it again.
                    master.getStreamingSocket("bridge").close();
                    // A longer timeout lets the read below wait while the bridge reconnects.
                    local.ReceiveTimeout = 30000;
                    // The link must first be seen down and then up again, which shows that the
                    // bridge reconnected rather than kept the old link.
                    Assert.True(waitFor(() => !bridge.isPrimaryBroadcastCentreConnectionReady()));
                    Assert.True(waitFor(bridge.isPrimaryBroadcastCentreConnectionReady));
                    master.sendMsg(streamingMessage(3, "S1", "after the drop"));
                    Assert.Equal("after the drop", message(local));
                }
            }
            finally
            {
                // Stops the listeners first, then withdraws the published object and the channel,
                // so the next test can register its own.
                bridge.stopListening();
                master.stopListening();
                RemotingServices.Disconnect(master);
                ChannelServices.UnregisterChannel(channel);
            }
        }

        [Fact]
        public void thePortForwarderRelaysBothWays()
        {
            int backendPort = freePort();
            TcpListener backend = new TcpListener(IPAddress.Loopback, backendPort);
            int forwardPort = freePort();
            PortForwarder forwarder = new PortForwarder();
            // Raw mode in both directions means the bytes pass through as they are, so "ping" and
            // "pong" arrive unchanged.
            forwarder.clientMsgMode = PortForwarder.ConnectMode.Raw;
            forwarder.serverMsgMode = PortForwarder.ConnectMode.Raw;
            forwarder.addNATMapping("127.0.0.1:" + forwardPort, "127.0.0.1", backendPort);
            forwarder.startListening(forwardPort);
            try
            {
                // While the backend is down a client is taken and dropped; the forwarder goes on accepting.
                using (Socket early = connect(forwardPort))
                    Thread.Sleep(500);
                backend.Start();
                using (Socket client = connect(forwardPort))
                {
                    client.Send(Encoding.ASCII.GetBytes("ping"));
                    // The forwarder opens its backend connection for the client, so accepting it
                    // here pairs server with client.
                    using (Socket server = backend.AcceptSocket())
                    {
                        server.ReceiveTimeout = 5000;
                        Assert.Equal("ping", Encoding.ASCII.GetString(read(server, 4)));
                        server.Send(Encoding.ASCII.GetBytes("pong"));
                        Assert.Equal("pong", Encoding.ASCII.GetString(read(client, 4)));
                    }
                }
            }
            finally
            {
                forwarder.stopListening();
                backend.Stop();
            }
        }

        [Fact]
        public void watchDogEventsGoToTheProcessorOfTheirComponent()
        {
            Assert.IsType<WatchDogEventProcessorFileGenerator>(WatchDogEventProcessor.Create(AttachmentWDClient.COMPONENT_ID));
            Assert.IsType<WatchDogEventProcessorPelvodexMivotra>(WatchDogEventProcessor.Create(PelvodexMivotraWDClient.COMPONENT_ID));
            // An unknown component id yields null rather than a default processor.
            Assert.Null(WatchDogEventProcessor.Create("UNKNOWN"));
        }

        [Fact]
        public void theWatchDogClientsReachTheirHostAndReceiveItsLogs()
        {
            int port = freePort();
            // Each of the two clients signals once, so both countdowns reach zero only when both
            // clients have fired their events.
            CountdownEvent connected = new CountdownEvent(2);
            CountdownEvent logged = new CountdownEvent(2);
            // Both handlers write here, so after the wait it holds whichever client's log arrived
            // last; the fields checked are the same either way.
            SystemLog received = null;

            // Two clients start before their host is up, and shake hands with it at once when it is there.
            for (int i = 0; i < 2; i++)
            {
                WatchDogClient client = new WatchDogClient("tests" + i, "127.0.0.1", port);
                client.HostConnected += (s, e) => connected.Signal();
                client.SystemLogReceived += (s, e) => { received = e.log; logged.Signal(); };
            }
            WatchDogHost host = new WatchDogHost("127.0.0.1", port);
            Assert.True(connected.Wait(20000), "a client did not connect");
            // The host registers a client just after its acknowledgement.
            System.Collections.IDictionary registered = (System.Collections.IDictionary)typeof(WatchDogHost).GetField("registeredSockets", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(host);
            // Waits up to 500 × 20 ms = 10 s for both registrations, and goes on without asserting
            // if they never appear.
            for (int i = 0; i < 500 && registered.Count < 2; i++)
                Thread.Sleep(20);

            host.logMessage(DateTime.Now, "source", "module", EventLogLevel.WARNING, "disk full");
            Assert.True(logged.Wait(10000), "the log did not reach both clients");
            Assert.Equal("source", received.Source);
            Assert.Equal("module", received.Module);
            // The level enum reaches the client as its name, WARNING.
            Assert.Equal("WARNING", received.Level);
            Assert.Equal("disk full", received.Description);
        }
    }
}
