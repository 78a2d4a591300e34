/*
 * Keeps a requests dictionary between calls; checkRequest takes a string key and a minimum
 * interval in milliseconds, and NoInlining stops the JIT from inlining these members.
 */
using System;
using System.Collections.Generic;
using lib.util;
using System.Collections;

namespace lib.util
{
    public class InputRateControl
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public InputRateControl()
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void checkRequest(System.String a_key, int a_min_interval_ms)
        {
        }

        private System.Collections.IDictionary requests;
    }
}
