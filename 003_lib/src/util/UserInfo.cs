using System;

namespace lib.util
{
    /// <summary>
    /// Who a table was read for.
    /// </summary>
    [Serializable]
    public class UserInfo
    {
        public string userCode;
    }
}
