#region Others
/* METHOD LISTING
 * initSettings(string, string, int)
 * requestVerification(string, string, string, string)
 * requestLogin(string)
 * requestQuery(string)
 * poolingTimer_Elapsed(object, ElapsedEventArgs)
 */
#endregion

using System.Collections;
using System.Collections.Generic;
using lib.util;

namespace lib.security
{
    public class TradeLinkService
    {
        IDictionary requestIdTable;
        /// <summary>
        /// A System.Timers.Timer raises Elapsed on a thread-pool thread by default, so its handler
        /// can run alongside calls to the public methods.
        /// </summary>
        System.Timers.Timer poolingTimer;
        string tradeLinkLoginUrl;
        string tradeLinkQueryUrl;
        int pollingInterval;

        /// <summary>
        /// Every method in this class carries NoInlining, which keeps each one a separate call in
        /// the JIT-compiled code.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void initSettings(string a_login_url, string a_query_url, int a_polling_interval)
        {
        }

        /// <summary>
        /// Public entry point taking user, client account id, session id and site, and returning a
        /// bool.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool requestVerification(string a_user, string a_client_acc_id, string a_session_id, string a_site)
        {
            return true;
        }

        /// <summary>
        /// Private, like requestQuery and poolingTimer_Elapsed, so only code in this class can call
        /// it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private string requestLogin(string a_client_acc_id)
        {
            return null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private string requestQuery(string a_request_id_list)
        {
            return null;
        }

        /// <summary>
        /// The signature matches ElapsedEventHandler, the delegate of System.Timers.Timer.Elapsed.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void poolingTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
        }
    }
}
