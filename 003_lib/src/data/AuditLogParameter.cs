using System;

namespace lib.data
{
    /// <summary>
    /// The AC_* values of one audit trail record.
    /// </summary>
    [Serializable]
    public class AuditLogParameter : ParameterRow
    {
        public ParameterRow values
        {
            get { return this; }
        }
    }
}
