/*
 * Holds a report's root row, set by the second constructor, and its criteria and fields tables,
 * which init assigns together.
 */
using System;
using System.Data;

namespace lib.data
{
    /// <summary>
    /// A report's criteria and criteria fields.
    /// </summary>
    [Serializable]
    public class ReportCriteria
    {
        public DataRow root;
        public DataTable criteria;
        public DataTable fields;

        public ReportCriteria()
        {
        }

        public ReportCriteria(DataRow a_root)
        {
            root = a_root;
        }

        /// <summary>
        /// Until init runs, criteria and fields are null.
        /// </summary>
        public void init(DataTable a_criteria, DataTable a_fields)
        {
            criteria = a_criteria;
            fields = a_fields;
        }
    }
}
