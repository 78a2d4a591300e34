/*
 * Declares UserDefinedTableType as a serializable class without any members.
 */
using System;

namespace lib.data
{
    [Serializable]
    public class UserDefinedTableType
    {
    }
}
