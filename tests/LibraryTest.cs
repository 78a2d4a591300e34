/*
 * Runs single library calls from the two libraries, each through a small round trip. The calls
 * cover writing a file, calculating formulas, encrypting and reading back a key, building
 * table-valued parameters, naming data files, setting flags and serializing JSON messages. The
 * token and blacklist test talks over HTTP to a TaltatorApiServer set up with one key pair and one
 * serial. The socket reader test connects a TcpClient to a loopback listener and passes the
 * accepted socket to the reader. No test in this class uses the database.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using lib.data;
using lib.data.QuataDor;
using lib.info;
using lib.margin.data;
using lib.streaming;
using lib.util;
using lib.util.GTNAPI;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Taltator;
using Xunit;

namespace tests
{
    /// <summary>
    /// The socket reader and the library calls of 001_lib and 002_lib.
    /// </summary>
    public class LibraryTest
    {
        [Fact]
        public void consoleFileStreamWritesTheFile()
        {
            // GetTempFileName creates an empty file, which FileMode.Create then overwrites.
            string file = Path.GetTempFileName();
            using (ConsoleFileStream stream = new ConsoleFileStream(file, FileMode.Create))
            {
                byte[] text = System.Text.Encoding.ASCII.GetBytes("both");
                stream.Write(text, 0, text.Length);
                // A multi-byte Write and a single WriteByte must both reach the file, in order.
                stream.WriteByte((byte)'!');
            }
            Assert.Equal("both!", File.ReadAllText(file));
        }

        [Fact]
        public void formulaEngineCalculatesOverTheGivenValues()
        {
            // The engine is initialised before the first Calculate.
            FormulaEngine.InitFormulaEngine();
            Dictionary<string, object> values = new Dictionary<string, object> { { "qty", 3m }, { "price", 2.5m }, { "side", "B" } };
            // side is "B", so the IF gives qty*price = 3 * 2.5 = 7.5; with "S" the condition fails
            // and the result is 0.
            Assert.Equal(7.5m, FormulaEngine.Calculate("=IF(side=\"B\", qty*price, 0)", values));
            Assert.Equal(0m, FormulaEngine.Calculate("=IF(side=\"S\", qty*price, 0)", values));
            // Text without a leading "=" comes back unchanged.
            Assert.Equal("plain text", FormulaEngine.Calculate("plain text", values));
            // $a1 and $b2 are read from the keys a1 and b2 without the $, giving 2 + 3 = 5.
            Assert.Equal(5m, FormulaEngine.Calculate("=$a1+$b2", new Dictionary<string, object> { { "a1", 2m }, { "b2", 3m } }));
            // Here qty is an int and price a decimal, and the result is compared as decimal 6,
            // with the names in mixed case as given.
            Assert.Equal(6m, FormulaEngine.Calculate("=Qty*Price", new Dictionary<string, object> { { "Qty", 3 }, { "Price", 2m } }));
        }

        [Fact]
        public void customKeyManagerDecryptsWhatItEncrypted()
        {
            string file = Path.GetTempFileName();
            // The file holds the encrypted key followed by a newline, and loading must still give
            // the plain key.
            File.WriteAllText(file, CustomKeyManager.EncryptKey("s3cret key") + "\n");
            Assert.Equal("s3cret key", CustomKeyManager.LoadKeyFromFile(file));
            // A missing file throws FileNotFoundException rather than returning null.
            Assert.Throws<FileNotFoundException>(() => CustomKeyManager.LoadKeyFromFile(file + ".missing"));
        }

        [Fact]
        public void tableValuedParameterFollowsItsColumns()
        {
            DataTable source = new DataTable();
            source.Columns.Add("code", typeof(string));
            source.Columns.Add("name", typeof(string));
            source.Columns.Add("qty", typeof(int));
            // The parameter takes the columns of source; its name "ItemList" becomes the created
            // table's name.
            TableValuedParamter tvp = new TableValuedParamter("ItemList", source.Columns);

            DataTable rows = tvp.createTVP();
            rows.Rows.Add("A", "apple", 3);
            Assert.Equal("ItemList", rows.TableName);
            Assert.True(tvp.isValid(rows));
            // A table without the columns is not valid.
            Assert.False(tvp.isValid(new DataTable()));
            // The table created through getInstance is null.
            Assert.Null(TableValuedParamter.getInstance().createTVP());

            DataTable typed = new DataTable();
            typed.Columns.Add("code", typeof(string));
            typed.Columns.Add("name", typeof(string));
            typed.Columns.Add("qty", typeof(string));
            typed.Rows.Add("B", "pear", "7");
            // massage turns the string "7" in qty into the int 7, after which the table counts as
            // valid.
            tvp.massage(typed);
            Assert.True(tvp.isValid(typed));
            Assert.Equal(7, typed.Rows[0]["qty"]);
        }

        [Fact]
        public void quataDorNamesFilesAndTellsVersions()
        {
            DateTime date = new DateTime(2007, 11, 25, 16, 42, 49);
            // The second argument leads, then the first, then the date, the time and a trailing 0,
            // joined by underscores. A blank second argument gives "", a blank first argument
            // null.
            Assert.Equal("F1_C9_20071125_164249_0", QuataDorFile.getFileName("C9", "F1", date));
            Assert.Equal("", QuataDorFile.getFileName("C9", " ", date));
            Assert.Null(QuataDorFile.getFileName(" ", "F1", date));

            // NewVersionDate is static. A date equal to it counts as new; one second earlier does
            // not.
            QuataDorFile.NewVersionDate = date;
            Assert.True(QuataDorFile.isNewVersion(date));
            Assert.False(QuataDorFile.isNewVersion(date.AddSeconds(-1)));
        }

        [Fact]
        public void marginParameterKeepsItsFlags()
        {
            MarginParameterBase param = new MarginParameterBase();
            // Two flags are set at once with OR. T1_BAL stays unset, and NONE never tests as set.
            param.SetFlag(MarginParameterFlag.T0_BAL | MarginParameterFlag.T2_BAL);
            Assert.True(param.IsFlagSet(MarginParameterFlag.T2_BAL));
            Assert.False(param.IsFlagSet(MarginParameterFlag.T1_BAL));
            Assert.False(param.IsFlagSet(MarginParameterFlag.NONE));
        }

        [Fact]
        public void gtnApiGetsATokenAndAsksTheBlacklist()
        {
            // The server accepts key "key" with secret "secret". T123, in its first list, comes
            // back as blacklisted. The server is disposed when the block ends.
            using (TaltatorApiServer server = new TaltatorApiServer("key", "secret", new[] { "T123" }, new string[0]))
            {
                // The token is read from data.token of the JSON reply; a wrong secret gives null.
                string token = (string)JObject.Parse(GTNAPILib.getTALTATORToken("key", "secret", server.Url + "/api/token"))["data"]["token"];
                Assert.Null(GTNAPILib.getTALTATORToken("key", "wrong", server.Url + "/api/token"));

                DataTable table = new DataTable();
                table.Columns.Add("serial_no");
                table.Columns.Add("serial_no_exist");
                // serial_no carries a "TICKET:" prefix, while the reply names the product serial
                // T123 without it.
                DataRow row = table.Rows.Add("TICKET:T123", "N");

                JObject reply = JObject.Parse(GTNAPILib.getTaltatorIsBlacklist(token, row, server.Url));
                Assert.Equal("T123", (string)reply["data"]["product_serial_no"]);
                Assert.Equal("N", (string)reply["data"]["is_exist"]);
                Assert.Equal("Y", (string)reply["data"]["is_blacklist"]);
                // An unknown token gives null instead of a reply.
                Assert.Null(GTNAPILib.getTaltatorIsBlacklist("bad token", row, server.Url));
            }
        }

        [Fact]
        public void eipoMessagesTravelByTheirJsonNames()
        {
            AddEIPOSubscriptionEntriesReq request = new AddEIPOSubscriptionEntriesReq
            {
                data = new[] { new AddEIPOSubscriptionEntriesReqData { requestID = 7, ipoID = "IPO1", appQuantity = "1000", firmID = "F1", ownRef = "R1" } }
            };
            // The JSON keeps the property names, such as ipoID and requestID, which the reverse
            // direction reads back.
            JObject json = JObject.Parse(JsonConvert.SerializeObject(request));
            Assert.Equal("IPO1", (string)json["data"][0]["ipoID"]);
            Assert.Equal(7, (int)json["data"][0]["requestID"]);
            Assert.Equal("R1", JsonConvert.DeserializeObject<AddEIPOSubscriptionEntriesReq>(json.ToString()).data[0].ownRef);

            // The reply carries requestID and recordID as strings and a list of record errors per
            // entry.
            AddEIPOSubscriptionEntriesResp reply = JsonConvert.DeserializeObject<AddEIPOSubscriptionEntriesResp>(
                "{\"code\":\"0\",\"data\":[{\"requestID\":\"7\",\"recordID\":\"99\",\"exception\":[{\"recordErrorCode\":\"E1\",\"recordErrorMsg\":\"late\"}]}]}");
            Assert.Equal("99", reply.data[0].recordID);
            Assert.Equal("E1", reply.data[0].exception[0].recordErrorCode);
        }

        [Fact]
        public void dataMessageSocketReaderRaisesWhatTheSocketBrings()
        {
            TcpListener server = new TcpListener(IPAddress.Loopback, 0);
            server.Start();
            using (TcpClient client = new TcpClient())
            {
                client.Connect(IPAddress.Loopback, ((IPEndPoint)server.LocalEndpoint).Port);
                // AcceptSocket gives the server side of the one connection; the listener is then
                // stopped, since no other client is expected.
                Socket accepted = server.AcceptSocket();
                server.Stop();

                byte[] received = null;
                ManualResetEvent gotMessage = new ManualResetEvent(false);
                ManualResetEvent closed = new ManualResetEvent(false);
                DataMessageSocketReader reader = new DataMessageSocketReader();
                // The handler copies the bytes before signalling; the test thread waits up to 5
                // seconds on each event.
                reader.MessageReceived += (s, e) => { received = (byte[])((byte[])e.data).Clone(); gotMessage.Set(); };
                reader.SocketDisconnected += (s, e) => closed.Set();
                reader.startListen(accepted);

                // The three bytes sent by the client must arrive in one MessageReceived.
                client.GetStream().Write(new byte[] { 1, 2, 3 }, 0, 3);
                Assert.True(gotMessage.WaitOne(5000));
                Assert.Equal(new byte[] { 1, 2, 3 }, received);

                // Closing the client ends the connection, and the reader must raise
                // SocketDisconnected.
                client.Close();
                Assert.True(closed.WaitOne(5000));
            }
        }
    }
}
