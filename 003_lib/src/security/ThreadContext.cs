using System;

namespace lib.security
{
    /// <summary>
    /// What a request's thread carries: its security session and its variables.
    /// </summary>
    public class ThreadContext
    {
        [ThreadStatic]
        public static SecuritySession securitySession;

        [ThreadStatic]
        public static object localProperties;
    }
}
