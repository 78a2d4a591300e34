/*
 * Keeps server-side security state per thread and per WCF session. startServerThreadSession puts a
 * new ServerSecuritySession on ThreadContext.securitySession; when there is no WCF
 * OperationContext, it inherits identity fields from the thread's current session.
 * getClientRequestSession builds a ClientSecuritySession from the WCF session id and the thread's
 * VarValueCollection. setClientRequestSession fills that collection from a session, records its
 * IP, time and token in static synchronized tables keyed by WCF session id, and updates its
 * timestamp through Dao statements. The static tables are shared by all threads in the process.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.ServiceModel;

namespace lib.security
{
    public class SecurityServiceUtil
    {
        /// <summary>
        /// Public static, so one instance is shared by all threads; it starts null.
        /// </summary>
        public static service.ISecurityService securityService = null;
        /// <summary>
        /// Maps each WCF session id to the client IP address of its requests.
        /// </summary>
        private static IDictionary remoteRequestIpAddresses = Hashtable.Synchronized(new System.Collections.Hashtable());
        /// <summary>
        /// Maps each WCF session id to DateTime.Now at its latest setClientRequestSession call;
        /// Hashtable.Synchronized locks each single read or write, not a sequence of them.
        /// </summary>
        private static IDictionary remoteLastRequestTime = Hashtable.Synchronized(new System.Collections.Hashtable());
        /// <summary>
        /// Maps each WCF session id to the client session token passed to setClientRequestSession.
        /// </summary>
        private static IDictionary remoteRequestClientSession = Hashtable.Synchronized(new Hashtable());

        #region Support Method

        private static IDictionary remoteScreenLogPeriod = Hashtable.Synchronized(new Hashtable());

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void debugOut(object a_msg, params object[] a_param)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string getClientRequestIP()
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void startServerThreadSession(object a_caller, string a_site)
        {
            // Passes null for the user. Both public overloads also pass null as the first
            // ServerSecuritySession argument and hand the result to the private overload.
            startServerThreadSession(new ServerSecuritySession(null, a_caller, a_site, null));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void startServerThreadSession(object a_caller, string a_site, string a_user)
        {
            startServerThreadSession(new ServerSecuritySession(null, a_caller, a_site, a_user));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void startServerThreadSession(ServerSecuritySession a_sess)
        {
            // With no WCF context, the identity fields are copied from the session already on the
            // thread; inside a WCF call, a_sess keeps the values it was built with.
            OperationContext current_context = OperationContext.Current;
            if (current_context == null) // meaning not called from remote interface
            {
                // The as-cast gives null when no session is on the thread or it is not a
                // ServerSecuritySession, and then nothing is copied.
                ServerSecuritySession current_session = ThreadContext.securitySession as ServerSecuritySession;
                if (current_session != null)
                {
                    a_sess.mUsername = current_session.mUsername;
                    a_sess.mPassword = current_session.mPassword;
                    a_sess.mClientAccId = current_session.mClientAccId;
                    a_sess.mClientSession = current_session.mClientSession;
                    a_sess.mClientVersion = current_session.mClientVersion;
                    a_sess.mClientAppKind = current_session.mClientAppKind;
                    a_sess.mClientIpAddress = current_session.mClientIpAddress;
                    a_sess.mScreenClientVersion = current_session.mScreenClientVersion;
                }
            }
            // Runs on both paths, so the new session always replaces the one on the thread.
            ThreadContext.securitySession = a_sess;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void endServerThreadSession()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static ServerSecuritySession getCurrentServerSession()
        {
            return (ThreadContext.securitySession as ServerSecuritySession);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string findRequestSiteId()
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string getRequestSiteId()
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static SecuritySession getRequestSecuritySession()
        {
            return ThreadContext.securitySession;
        }

        // return ClientSecuritySession instead of ServerSecuritySession so that application do not rely on any server objects
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static ClientSecuritySession getClientRequestSession()
        {
            // get session according to session id
            string session_id = OperationContext.Current.SessionId;

            string ip_addr = getClientRequestIP();

            // The site id is the second '~'-separated part of the WCF session id: "a~S1~b" gives
            // "S1", while an id without '~' leaves it empty. The OperationContext.Current read
            // before this must be non-null.
            string[] arr = session_id.Split(new char[] { '~' });
            string site_id = "";
            if (arr.Length > 1)
            {
                site_id = arr[1];
            }
            string user_id = null;
            util.VarValueCollection vars = ThreadContext.localProperties as util.VarValueCollection;
            string client_acc_id = "";
            string client_session = "";
            string client_version = "";
            string client_app_kind = "";
            // Without a VarValueCollection on the thread, the four client fields stay empty and
            // mUser becomes null; with one, each value is read with an explicit string cast.
            if (vars != null)
            {
                client_acc_id = ((string)vars.getValue(ResourceType.SERVER, util.VarVal.VAR_CLIENT_ACCID, util.VarVal.VAR_CLIENT_ACCID));
                client_session = ((string)vars.getValue(ResourceType.SERVER, util.VarVal.VAR_CLIENT_SESSION, util.VarVal.VAR_CLIENT_SESSION));
                client_version = ((string)vars.getValue(ResourceType.SERVER, util.VarVal.VAR_CLIENT_VERSION, util.VarVal.VAR_CLIENT_VERSION));
                client_app_kind = ((string)vars.getValue(ResourceType.SERVER, util.VarVal.KEY_CLIENT_APP_KIND, util.VarVal.KEY_CLIENT_APP_KIND));
            }
            ClientSecuritySession cssr = new ClientSecuritySession(client_session, site_id, client_acc_id);
            cssr.mUser = (vars == null) ? user_id : vars.getValue(cssr, util.VarVal.VAR_USERNAME, util.VarVal.KEY_USERNAME).ToString();
            cssr.mClientIpAddress = ip_addr;
            cssr.mClientVersion = client_version;
            cssr.mClientAppKind = client_app_kind;
            return cssr;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void setClientRequestIP(string a_ip)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void setClientRequestSession(ClientSecuritySession a_session)  // to store the session id, in case the request context is no longer available
        {
            // Creates the thread's VarValueCollection on first use; getClientRequestSession later
            // reads the session, version, app kind and account id back from the same keys.
            if (ThreadContext.localProperties == null) ThreadContext.localProperties = new util.VarValueCollection();
            util.VarValueCollection vars = ((util.VarValueCollection)ThreadContext.localProperties);
            vars.setValue(ResourceType.SERVER, util.VarVal.KEY_SITEID, util.VarVal.KEY_SITEID, a_session.site);
            vars.setValue(ResourceType.SERVER, util.VarVal.KEY_USERNAME, util.VarVal.KEY_USERNAME, a_session.mUser);
            vars.setValue(ResourceType.SERVER, util.VarVal.VAR_CLIENT_SESSION, util.VarVal.VAR_CLIENT_SESSION, a_session.sessionToken);
            vars.setValue(ResourceType.SERVER, util.VarVal.VAR_CLIENT_VERSION, util.VarVal.VAR_CLIENT_VERSION, a_session.mClientVersion);
            vars.setValue(ResourceType.SERVER, util.VarVal.KEY_CLIENT_APP_KIND, util.VarVal.KEY_CLIENT_APP_KIND, a_session.mClientAppKind);
            // The account id is written only when non-null, so a null keeps any earlier value in
            // the collection.
            if (a_session.mClientAccId != null) vars.setValue(ResourceType.SERVER, util.VarVal.VAR_CLIENT_ACCID, util.VarVal.VAR_CLIENT_ACCID, a_session.mClientAccId);
            // Needs an active WCF OperationContext; its session id keys all three static tables
            // below.
            String id = OperationContext.Current.SessionId;
            System.Net.IPAddress ipaddr;
            util.Dao.execute("DI0005", new string[] { "alien", "" });
            // With no IP on the session, the address comes from the incoming message's
            // RemoteEndpointMessageProperty. Both branches use IPAddress.Parse, which throws
            // FormatException for text that is not an IP address.
            if (a_session.mClientIpAddress == null)
            {
                ipaddr = System.Net.IPAddress.Parse(((System.ServiceModel.Channels.RemoteEndpointMessageProperty)OperationContext.Current.IncomingMessageProperties[System.ServiceModel.Channels.RemoteEndpointMessageProperty.Name]).Address);
                if (ipaddr == null) ipaddr = System.Net.IPAddress.Any;
            }
            else
            {
                ipaddr = System.Net.IPAddress.Parse(a_session.mClientIpAddress);
            }
            // Each call overwrites this session's entries, so the tables hold the latest IP, time
            // and token per WCF session id.
            remoteRequestIpAddresses[id] = ipaddr;
            remoteLastRequestTime[id] = DateTime.Now;
            remoteRequestClientSession[id] = a_session.sessionToken;

            // If either SE00026 or SE00026-LT returns the token, the current time is written for
            // it: through SE00027 for app kinds "propweb" and "forex", and through SE00028 for any
            // other. DateTime.Now.ToString() follows the current culture, and Split('.') keeps the
            // text before the first dot.
            if (a_session.sessionToken == util.Dao.querySingleRowValue("SE00026", new string[] { a_session.sessionToken }) ||
                a_session.sessionToken == util.Dao.querySingleRowValue("SE00026-LT", new string[] { a_session.sessionToken }))
            {
                if (a_session.mClientAppKind == "propweb" || a_session.mClientAppKind == "forex")
                    util.Dao.execute("SE00027", new string[] { DateTime.Now.ToString().Split(new char[] { '.' })[0], a_session.sessionToken });
                else
                    util.Dao.execute("SE00028", new string[] { DateTime.Now.ToString().Split(new char[] { '.' })[0], a_session.sessionToken });

            }
            else
            {
                // Neither lookup matched, so no time is written and only an error is logged.
                lib.util.BTLogger.logErrorMessage("Screen Timeout unavailable");
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void checkValidSession(ClientSecuritySession a_sess)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void autoLockScreen(object state)
        {
        }
        #endregion
    }
}
