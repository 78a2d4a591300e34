using System;
using System.Runtime.CompilerServices;
using System.Collections.Generic;
using System.Threading;

namespace lib.util
{
    public class LogTester
    {
        private List<Thread> _threads;
        /// <summary>
        /// Static, so every LogTester shares one loop count and a later constructor changes it for
        /// all threads.
        /// </summary>
        private static int _loopNum;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public LogTester(int a_threadNum, int a_loopNum)
        {
        }

        /// <summary>
        /// Takes an Object state so it matches a thread-start delegate.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void goTest(Object state)
        {
        }
    }
}
