/*
 * Extends SecuritySession with the object that created the session; the four-argument constructor
 * sets it together with the session id, site and user.
 */
using System;
using lib.service;
using lib.security;
using lib.data;
using lib.util;
using lib.api.msg;

namespace lib.security
{
  [Serializable]
  public class ServerSecuritySession : SecuritySession
  {
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public ServerSecuritySession()
    {
    }

    /// <summary>
    /// NonSerialized keeps caller out of serialized copies, so it is null after deserialization.
    /// </summary>
    [NonSerialized]
    public object caller;

    public ServerSecuritySession(string a_session_id, object a_caller, string a_site, string a_user)
    {
      sessionId = a_session_id;
      caller = a_caller;
      site = a_site;
      mUsername = a_user;
    }
  }
}
