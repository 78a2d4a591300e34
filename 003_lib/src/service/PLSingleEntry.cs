/*
 * Serializable with no members. The PL engine and service take it as an entry.
 */
using System;

namespace lib.service
{
    [Serializable]
    public class PLSingleEntry
    {
    }
}
