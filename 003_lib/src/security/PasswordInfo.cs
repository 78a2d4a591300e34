/*
 * Serializable with no members, so it carries only its type.
 */
using System;

namespace lib.security
{
    [Serializable]
    public class PasswordInfo
    {
    }
}
