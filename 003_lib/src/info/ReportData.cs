using System;

namespace lib.info
{
    /// <summary>
    /// A rendered report: the bytes of its document.
    /// </summary>
    [Serializable]
    public class ReportData
    {
        public byte[] file_data;
    }
}
