/*
 * Drives each remote endpoint class directly with marshalled byte arrays and reads the reply bytes
 * back, with no network in between. Naming requests travel in param blocks that carry their call
 * name. Sequence keys travel in the default escape and retrieve serializers. Custom requests and
 * watchdog events travel as serialized object arrays. A second class checks the client security
 * session of a WCF request, using a proxy channel inside an operation context scope, and the
 * server session started from the thread's current one; it writes and then removes a row in
 * T_LOGIN_SESSION through the shared data engine.
 */
using System;
using System.ServiceModel;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using System.Text;
using System.Threading;
using lib.cor;
using lib.data;
using lib.data.sql;
using lib.info;
using lib.proxy;
using lib.remote;
using lib.security;
using lib.service;
using lib.util;
using Xunit;

namespace tests
{
    /// <summary>
    /// A request marshalled to bytes goes through each kind of remote endpoint to its service and back.
    /// </summary>
    public class EndpointTest
    {
        [Fact]
        public void paramBlocksCarryANamingRequestAndItsReply()
        {
            // The naming service is new and nothing is registered on it in this method; the reply
            // block then decodes to a null RemoteInfo.
            NamingServiceImpl endpoint = new NamingServiceImpl(new NamingService());
            // The block is named after the call it targets, and the endpoint reads it under its
            // own call name, so the two names must match.
            OutputParamBlock request = new OutputParamBlock("getServiceInfo_1");
            request.setAt<string>("Security");
            byte[] reply;
            endpoint.getServiceInfo_1(request.marshal(), out reply);
            // The reply is read under the same call name, getServiceInfo_1, that the request was
            // built with.
            Assert.Null(new InputParamBlock(reply, "getServiceInfo_1").getAt<RemoteInfo>());

            // a block read under another call's name is refused
            Assert.Throws<ArgumentException>(() => endpoint.registerServiceInfo_1(request.marshal(), out reply));
        }

        [Fact]
        public void defaultSerializersCarryTheNextKey()
        {
            SeqGeneratorImpl endpoint = new SeqGeneratorImpl(new SeqGenerator());
            byte[] length;
            // N_Int writes 20 in the default escape encoding as the request's prefix, and the
            // three UTF-8 bytes of ORD follow it, so the request is the prefix length plus 3
            // bytes.
            DefaultEscapeSerializer.N_Int(20, out length);
            byte[] request = new byte[length.Length + 3];
            length.CopyTo(request, 0);
            Encoding.UTF8.GetBytes("ORD").CopyTo(request, length.Length);

            byte[] reply;
            // The reply is read back as a string by the retrieve serializer and is expected to be
            // 0 for this key.
            endpoint.getNextKey_1(request, out reply);
            Assert.Equal("0", DefaultRetrieveSerializer.s_string(reply));
            // This endpoint method takes the bare UTF-8 key with no prefix, and its reply is
            // expected to be five zero bytes.
            endpoint.ac9623f033e22e4d40624497654caf60d_1(Encoding.UTF8.GetBytes("ORD"), out reply);
            Assert.Equal(new byte[5], reply);
        }

        [Fact]
        public void customRequestReturnsTheReplyOrTheError()
        {
            CustomServiceImpl endpoint = new CustomServiceImpl(new DemoCustomService());
            byte[] reply;
            // A request goes in as a one-element object array, and the reply is an object array of
            // a success flag followed by either the reply object or the exception.
            endpoint.sendRequest_1(Serializer.Serialize(new object[] { new CustomRequest() }), out reply);
            object[] result = (object[])Serializer.Deserialize(reply);
            Assert.True((bool)result[0]);
            Assert.IsType<CustomReply>(result[1]);

            // A string in place of a CustomRequest does not make the endpoint throw; the failure
            // comes back inside the reply with the flag set to false.
            endpoint.sendRequest_1(Serializer.Serialize(new object[] { "not a request" }), out reply);
            result = (object[])Serializer.Deserialize(reply);
            Assert.False((bool)result[0]);
            Assert.IsAssignableFrom<Exception>(result[1]);
        }

        /// <summary>
        /// Records the event type it was handed and signals processed, so the test can wait for
        /// processing that may finish after the endpoint call has returned.
        /// </summary>
        private class RecordingWatchDogService : WatchDogService
        {
            public string eventType;
            public ManualResetEvent processed = new ManualResetEvent(false);

            protected override void processEvent(DateTime a_time, string a_eventType, WatchDogEventData a_eventData)
            {
                eventType = a_eventType;
                processed.Set();
            }
        }

        [Fact]
        public void watchDogEventReachesItsProcessor()
        {
            RecordingWatchDogService service = new RecordingWatchDogService();
            byte[] reply;
            // With a null request this endpoint method must not reach processEvent; 200 ms is the
            // window given to a call that should not come.
            new WatchDogServiceImpl(service).a574ca4e869276c5b2cd6393b75a9b099_2(null, out reply);
            Assert.False(service.processed.WaitOne(200));
            // The event is a serialized array of the event type and the event data, and
            // processEvent_2 is expected to give no reply bytes.
            new WatchDogServiceImpl(service).processEvent_2(Serializer.Serialize(new object[] { "JOB_END", new WatchDogEventData() }), out reply);
            Assert.True(service.processed.WaitOne(5000));
            Assert.Equal("JOB_END", service.eventType);
            Assert.Null(reply);
        }
    }

    /// <summary>
    /// A client request's session on the current thread, its token checked through the SQL keys.
    /// </summary>
    public class SecuritySessionTest
    {
        /// <summary>
        /// The channel of a WCF request, answering only its session id.
        /// </summary>
        private class RequestChannel : RealProxy
        {
            private string sessionId;

            /// <summary>
            /// The transparent proxy of this class implements IContextChannel, which is the type
            /// OperationContextScope takes.
            /// </summary>
            public RequestChannel(string a_session_id) : base(typeof(IContextChannel))
            {
                sessionId = a_session_id;
            }

            public override IMessage Invoke(IMessage a_msg)
            {
                IMethodCallMessage call = (IMethodCallMessage)a_msg;
                // Only the SessionId getter gets a value back; every other member of the channel
                // answers null.
                return new ReturnMessage(call.MethodName == "get_SessionId" ? sessionId : null, null, 0, call.LogicalCallContext, call);
            }
        }

        [Fact]
        public void clientSessionIsKeptOnTheThreadAndHandedToTheServerSession()
        {
            // Points the server at the test database engine and writes the login session row whose
            // token the client session below carries.
            ServerInfo.CurrentDBEngine = DataEngineTest.engine();
            DataEngineTest.sql("replace into T_LOGIN_SESSION (session_token, app_kind) values (@token, 'forex')", "@token", "TOKEN-1");
            // Inside the scope OperationContext.Current holds this channel, so the code under test
            // sees a request whose channel reports the session id sid~SITE1~1.
            using (new OperationContextScope((IContextChannel)new RequestChannel("sid~SITE1~1").GetTransparentProxy()))
            {
                ClientSecuritySession session = new ClientSecuritySession("TOKEN-1", "SITE1", "ACC1");
                session.mUser = "alice";
                session.mClientIpAddress = "127.0.0.1";
                session.mClientAppKind = "forex";
                // The session is set and then read back on the same thread and inside the same
                // scope; the site, token, account and user are expected to come back as set.
                SecurityServiceUtil.setClientRequestSession(session);

                ClientSecuritySession read = SecurityServiceUtil.getClientRequestSession();
                Assert.Equal("SITE1", read.site);
                Assert.Equal("TOKEN-1", read.sessionToken);
                Assert.Equal("ACC1", read.mClientAccId);
                Assert.Equal("alice", read.mUser);
            }
            // the token was found by SE00026 and its request time stamped by SE00027
            Assert.NotEqual(DBNull.Value, DataEngineTest.sql("select last_request_time from T_LOGIN_SESSION where session_token = @token", "@token", "TOKEN-1"));
            // Removes the token row so this method leaves nothing behind in the table.
            DataEngineTest.sql("delete from T_LOGIN_SESSION where session_token = @token", "@token", "TOKEN-1");

            // The thread already holds a server session for SITE1; starting a server thread
            // session for SITE2 keeps that session's user name and takes the new site, as the
            // asserts below check.
            ThreadContext.securitySession = new ServerSecuritySession(null, this, "SITE1", "alice");
            SecurityServiceUtil.startServerThreadSession(this, "SITE2");
            ServerSecuritySession started = (ServerSecuritySession)SecurityServiceUtil.getRequestSecuritySession();
            Assert.Equal("SITE2", started.site);
            Assert.Equal("alice", started.mUsername);
        }
    }
}
