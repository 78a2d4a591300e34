/*
 * Declares two Serializable streaming types for TradeLink authentication: a StreamingMessage
 * carrying session, client account and user codes with site, verification and status fields, and a
 * StreamingFilter holding the same three identifiers.
 */
using System;
using System.Runtime.CompilerServices;


namespace lib.streaming
{
    #region TradeLinkAuthMessage
    [Serializable]
    public class TradeLinkAuthMessage : StreamingMessage
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TradeLinkAuthMessage(string l_session_id, string l_client_acc_id, string l_user_code) : base() { }

        public string session_id;
        public string client_acc_id;
        public string user_code;
        public string site_id;
        public bool verifySuccess;
        public string status_msg;
    }
    #endregion


    #region TradeLinkAuthMessageFilter
    [Serializable]
    public class TradeLinkAuthMessageFilter : StreamingFilter
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TradeLinkAuthMessageFilter(string a_user_code, string a_client_acc_id, string a_session_id) { }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override bool filter(StreamingMessage a_obj) => true;

        private string user_code;
        private string client_acc_id;
        private string session_id;
    }
    #endregion
}
