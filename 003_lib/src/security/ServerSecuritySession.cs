using System;
using lib.service;
using lib.security;
using lib.data;
using lib.dbo;
using lib.util;
using lib.util.audit;
using lib.types;
using lib.util.struc;
using lib.util.api;
using lib.api.msg;
using lib.util.apibodyprocessor;
using CommonSecurityProvider;

namespace lib.security
{
  /// <summary>
  /// Marked Serializable so sessions can be serialized. SecuritySession must be serializable as
  /// well for this to work.
  /// </summary>
  [Serializable]
  public class ServerSecuritySession : SecuritySession
  {
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public ServerSecuritySession()
    {
    }
  }
}
