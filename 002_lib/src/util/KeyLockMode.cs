/*
 * Declares an enum with two explicitly numbered lock modes.
 */
using System.Collections.Concurrent;

namespace lib.util
{
    public enum KeyLockMode
    {
        /// <summary>
        /// Zero, so an unassigned KeyLockMode defaults to KeyWaits.
        /// </summary>
        KeyWaits = 0,

        KeyAutoResetEvent = 1
    }
}
