using System;
using System.Collections.Generic;
using System.Data;

namespace lib.data
{
    /// <summary>
    /// Runs one statement.
    /// </summary>
    [Serializable]
    public class SqlStatementTransactionObject : Transaction
    {
        public SqlStatement statement;

        public SqlStatementTransactionObject(SqlStatement a_statement)
        {
            statement = a_statement;
        }
    }

    /// <summary>
    /// Writes the changed rows of a table back to table_name, keyed by pk_fields.
    /// </summary>
    [Serializable]
    public class DataTableTransactionObject : Transaction
    {
        public DataTable table;
        public string table_name;
        public string[] pk_fields;
        public string[] update_fields;
        public bool use_data_adapter;

        public DataTableTransactionObject(DataTable a_table, string a_table_name, string[] a_pk_fields, string[] a_update_fields)
        {
            table = a_table;
            table_name = a_table_name;
            pk_fields = a_pk_fields;
            update_fields = a_update_fields;
        }

        /// <summary>
        /// Runs this on the server's engine.
        /// </summary>
        public int execute()
        {
            return lib.info.ServerInfo.CurrentDBEngine.executeAdminTransaction(lib.util.Util.CO_SYSTEM_SITE, this);
        }
    }

    /// <summary>
    /// Writes the changed rows of a data set's first table back.
    /// </summary>
    [Serializable]
    public class DataSetTransactionObject : Transaction
    {
        public DataSet dataset;
        public string table_name;
        public string[] pk_fields;
        public string[] update_fields;
        public bool use_data_adapter;
    }

    /// <summary>
    /// A table of a control, written back with its audit trail record.
    /// </summary>
    [Serializable]
    public class ControlDataTableTransactionObject : DataTableTransactionObject
    {
        public string control_tbl_key;
        public AuditLogParameter audit_row = new AuditLogParameter();
        public string audit_level;

        public ControlDataTableTransactionObject(DataTable a_table, string a_table_name, string[] a_pk_fields, string[] a_update_fields)
            : base(a_table, a_table_name, a_pk_fields, a_update_fields)
        {
        }
    }

    /// <summary>
    /// The tables of a control (by role, "MAINTENANCE" and "CHECKING") written back together.
    /// </summary>
    [Serializable]
    public class ControlDataSetTransactionObject : Transaction
    {
        public DataTable control_table;
        public Dictionary<string, DataTableTransactionObject> table_mapping;
        public AuditLogParameter audit_row = new AuditLogParameter();
        public string audit_level;
        public bool use_data_adapter;
    }

    /// <summary>
    /// Work that runs itself on the engine it is given.
    /// </summary>
    [Serializable]
    public abstract class ExternalTransaction : Transaction
    {
        public abstract int executeTransaction(string a_site, ServerDBEngine a_engine);
    }
}
