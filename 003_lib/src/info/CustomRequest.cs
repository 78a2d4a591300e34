/*
 * Serializable request with two public string fields, both null until a caller sets them.
 */
using System;

namespace lib.info
{
    [Serializable]
    public class CustomRequest
    {
        public string userCode;
        public string rawRequestID;
    }
}
