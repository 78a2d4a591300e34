/*
 * Declares an API host for one site. It combines a StreamingSocketListener and a
 * HeaderMessageSocketReader with handlers for connect, disconnect and received messages. Received
 * text is handled by three processApiMessage overloads, one of which takes an object state to fit
 * the WaitCallback stored in funcProcessApi. Connections are kept as SocketConnectionRecord
 * entries next to purgeConnection. SMS sending draws on two SMSServer fields, an
 * SMSRoutingManager, and per-site string-keyed limits, usage and error times.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Text;
using System.Threading;
using System.Net.Sockets;
using System.Collections.Generic;
using System.Runtime.Remoting.Lifetime;

using lib.api;
using lib.exception;
using lib.info;
using lib.util;
using lib.api.msg;
using lib.security;
using lib.streaming;

namespace lib.service {
    public class PelvodexApiHost : IPelvodexApiHost, IService {
        private Encoding encoding;
        private char separator;
        private char endOfMsg;
        private bool _DEBUG;
        /// <summary>
        /// 5000 ms, which is 5 seconds, fixed at compile time. SocketConnectionRecord takes its
        /// wait in the same int-millisecond form.
        /// </summary>
        private const int _WAIT_MS = 5000;

        private System.ComponentModel.IContainer components;
        private StreamingSocketListener listener;
        private HeaderMessageSocketReader msgReader;

        private string _socketBuffer;
        private string _siteId;

        private string _encryptPwd;
        /// <summary>
        /// A WaitCallback takes one object argument, the same shape as the private
        /// processApiMessage(object state) overload.
        /// </summary>
        private System.Threading.WaitCallback funcProcessApi;

        TimerProcess purgeConnectionTimer;
        SMSServer smsServer;
        /// <summary>
        /// A second SMSServer next to smsServer. getSMSServer takes a single bool, which gives two
        /// cases to match these two fields.
        /// </summary>
        SMSServer smsMainlandServer;
        string[] smsMainlandMobilePrefix;
        SMSRoutingManager smsManager;
        /// <summary>
        /// Three string-keyed dictionaries: this one maps to strings, and the next two map to ints,
        /// so a limit and a usage figure stored under the same key can be compared directly.
        /// </summary>
        Dictionary<string, string> sitePwd;
        Dictionary<string, int> siteSmsLimit;
        Dictionary<string, int> siteSmsUsage;

        /// <summary>
        /// Each record holds its own site, socket, sent time and wait in milliseconds, so records
        /// can be checked one by one.
        /// </summary>
        private List<SocketConnectionRecord> listSocketRecord;

        Scheduler scheduler;
        /// <summary>
        /// Maps a string key, of the same type as the a_smsId that reportSMSError receives, to a
        /// DateTime.
        /// </summary>
        Dictionary<string, DateTime> smsErrorReport;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public PelvodexApiHost(string a_site, string a_host, int a_port, string a_pwd) {
            this.init();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
private void init() {
        }

        public string SiteId
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
get { return null; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
set { }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
protected void debugOut(object a_msg, params object[] a_param) {}

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
private void loadHostInfo() {}

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public void loadSmsSetting() {}

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
private void PelvodexApiHost_ReloadConfig(object sender, EventArgs e) {}

        /// <summary>
        /// Handlers with (object sender, event-args) signatures, named for the listener and
        /// msgReader fields they belong to.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
private void listener_StreamingSocketConnected(object sender, StreamingSocketListenerEventArgs e) {}
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
private void msgReader_SocketDisconnected(object sender, SocketReaderEventArgs e) {}
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
private void msgReader_MessageReceived(object sender, SocketReaderEventArgs e) {}

        /// <summary>
        /// Three overloads: the object-state form fits WaitCallback, the public form takes a
        /// message and an id, and the private form also takes the Socket the message came with.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
private void processApiMessage(object state) {}
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public void processApiMessage(string a_apiMsg, string a_id) {}
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
private void processApiMessage(string a_apiMsg, string a_id, Socket a_socket) {}

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public void purgeConnection() {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public void connectServerService() { }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
private void writeNotificationLog(string a_source, string a_code, string a_lang,
            string a_content, string a_mobile, string a_vendor, string a_countryCode, string a_vendorRef,
            string a_smsContent, bool a_resend, Exception a_exception) { }

        /// <summary>
        /// Returns a bool, the single argument type that getSMSServer takes.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
private bool isMainlandMobile(string a_mobile) { return true; }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
private SMSServer getSMSServer(bool a_isMainlandMobile) { return null; }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
private int getNonAsciiCount(string a_msg) { return 0; }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
private string getContentLengthLog(string a_msg) { return null; }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
private string getCountryCode(string a_phone) { return null; }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
private bool isValidPhoneNumber(string a_phone) { return true; }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
private void dailySchedule() { }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
private void reportSMSError(string a_smsId, Exception a_ex) { }

        /// <summary>
        /// Takes the same site, country code, notify code and resend flag as
        /// SMSRoutingManager.getSMSServer, returns the same SMSServer type, and is public, so a
        /// routing choice can be queried from outside the host.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public SMSServer testSMSRouting(string a_site, string a_countryCode, string a_notifyCode, bool a_resendFlag) { return null; }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public void showConsole(string a_site) { }
    }
}
