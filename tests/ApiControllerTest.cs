/*
 * Writes two streaming rows into T_SERVER_SET, one with the server class name and one with the
 * client class name, then checks that the server controller lists only the first and answers a
 * custom request, and that the client controller reports failed status yet still returns a reply;
 * the finally block removes the rows and the tcp remoting channel.
 */
using System;
using System.Runtime.Remoting.Channels;
using lib.api.msg;
using lib.info;
using lib.util;
using Xunit;

namespace tests
{
    /// <summary>
    /// The API controllers read the server-set rows, create their servers and clients by class name and pass
    /// custom requests.
    /// </summary>
    public class ApiControllerTest
    {
        private static void serverSet(string a_server_id, string a_api_class)
        {
            DataEngineTest.sql("replace into T_SERVER_SET (site, server_id, api_class, server_class, enabled_flag, exec_grp, remark, ip1) "
                + "values ('SYS', @id, @api, 'lib.util.APIStreamingSocketServer', 'Y', '', '', '127.0.0.1')", "@id", a_server_id, "@api", a_api_class);
        }

        [Fact]
        public void controllersStartTheRowsServersAndPassCustomRequests()
        {
            serverSet("STREAM_SVR", EnvInfo.STREAMING_API_SERVER_NAME);
            serverSet("STREAM_CLI", EnvInfo.STREAMING_API_CLIENT_NAME);
            // The engine is set after both rows exist and before either controller is made.
            ServerInfo.CurrentDBEngine = DataEngineTest.engine();
            try
            {
                APIServerController servers = new APIServerController("Y", null);
                servers.connectServerService();
                Assert.True(servers.autoStartAll);
                Assert.Equal("STREAM_SVR", servers.getServerInfo(null, "STREAM_SVR")["server_id"]);
                Assert.Null(servers.getServerInfo(null, "STREAM_CLI"));
                // The reply echoes the request's rawRequestID back as custom_request_id, R-7 here.
                BuiltInAPIMessage reply = (BuiltInAPIMessage)servers.sendCustomRequest("STREAM_SVR", new CustomRequest { userCode = "U1", rawRequestID = "R-7" });
                Assert.Equal("R-7", reply.getElementValue("custom_request_id"));
                Assert.Equal(ServerUtils.SUCCESS_KEY, reply.getElementValue("current_process_msg"));

                APIClientController clients = new APIClientController("Y", null);
                clients.connectServerService();
                Assert.Equal(ServerInfo.FAIL_KEY, clients.findApiclientStatus("STREAM_CLI"));
                // SaveMessage sends the message through SmtpClient into a throwaway pickup folder
                // under the temp path, copies the one .eml it produces to a_file and deletes the
                // folder; toMailMessage joins every content part into one HTML body, so part
                // descriptions and part content IDs never reach the file.
                Assert.IsType<BuiltInAPIMessage>(clients.sendCustomRequest("STREAM_CLI", new CustomRequest { userCode = "U2", rawRequestID = "R-8" }));
                clients.stopApiClient("STREAM_CLI");
                Assert.Equal(ServerInfo.FAIL_KEY, clients.findApiclientStatus("NO_SUCH"));
            }
            finally
            {
                DataEngineTest.sql("delete from T_SERVER_SET where site = 'SYS' and server_id in ('STREAM_SVR', 'STREAM_CLI')");
                // Unregistered so that a later test registering a tcp channel does not find the
                // name taken.
                IChannel channel = ChannelServices.GetChannel("tcp");
                if (channel != null)
                    ChannelServices.UnregisterChannel(channel);
            }
        }
    }
}
