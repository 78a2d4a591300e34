/*
 * Overrides SecurityServiceBridgeImpl's session check, login, pre-login info and version lookups.
 * As written, checkValidSession returns without acting, and login, both getLoginInfo overloads and
 * getVersionInfo return null. Callers therefore get no token bytes, login info or version back.
 */
using System;
using Newtonsoft.Json.Linq;
using lib.api.msg;
using lib.security;
using lib.data;
using lib.info;
using lib.proxy;
using lib.util;
using Newtonsoft.Json;

namespace lib.service
{
  public class SecurityServiceBridge : SecurityServiceBridgeImpl
  {
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public
      override void checkValidSession(ClientSecuritySession a_sess)
    {
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public
       override byte[] login(SecurityServiceBeforeLoginInfo a_login_info, String a_validation_token, byte[] a_encrypted_originating_ip)
    {
      return null;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public override SecurityServiceBeforeLoginInfo getLoginInfo(string a_site, string a_workstation, string a_user, string a_lang)
    {
        return null;
    }

    /// <summary>
    /// Adds an encrypted originating IP, the same byte array that login also takes.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public override SecurityServiceBeforeLoginInfo getLoginInfo(string a_site, string a_workstation, string a_user, string a_lang, byte[] a_encrypted_originating_ip)
    {
        return null;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public
      override AppVersion getVersionInfo(String a_site)
    {
        return null;
    }
  }
}
