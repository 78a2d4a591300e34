using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using lib.data;
using lib.info;

namespace lib.client
{
    /// <summary>
    /// The SQL keys the client's screens read.
    /// </summary>
    public class Config
    {
        public const string CS_SITE0_MST_REPORT = "SITE0_MST.Report";
        public const string CS_SITE0_MST_EXPORT = "SITE0_MST.Export";
        public const string CS_SITE0_MST_REPORT_JOB_ITEM_COUNT = "SITE0_MST.ReportJobItemCount";
    }

    /// <summary>
    /// Reads rows for the client through its engine.
    /// </summary>
    public class ApiT
    {
        /// <summary>
        /// The rows of the SQL key for the parameters; the four strings narrow nothing here.
        /// </summary>
        public static DataTable select(string a_sql_key, string a_site, string a_filter, string a_order, string a_columns, string a_option)
        {
            return select(a_sql_key, a_site, a_filter, a_order, a_columns, a_option, new ParameterRow());
        }

        public static DataTable select(string a_sql_key, string a_site, string a_filter, string a_order, string a_columns, string a_option, ParameterRow a_param)
        {
            return ClientInfo.CurrentDBEngine.retrieveTable(a_sql_key, a_param);
        }
    }

    public class Util
    {
        public static void msgError(string a_msg)
        {
            MessageBox.Show(a_msg, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }

    /// <summary>
    /// Calls a stored procedure with the values of a row through the client's engine; check
    /// throws what the last call threw.
    /// </summary>
    public class LibClientApiProcessor
    {
        [Serializable]
        private class ProcedureCall : ExternalTransaction
        {
            private string procedure;
            private object[] values;

            public ProcedureCall(string a_procedure, object[] a_values)
            {
                procedure = a_procedure;
                values = a_values;
            }

            public override int executeTransaction(string a_site, ServerDBEngine a_engine)
            {
                ParameterRow _param = new ParameterRow();
                List<string> _names = new List<string>();
                for (int i = 0; i < values.Length; i++)
                {
                    _names.Add(":p" + i);
                    _param.add("p" + i, values[i]);
                }
                a_engine.retrieveTableBySql(a_site, "call " + procedure + "(" + String.Join(", ", _names) + ")", _param, new SqlParameterRow(), -1);
                return 1;
            }
        }

        [ThreadStatic]
        private static Exception lastError;

        public static void openSP(string a_procedure, DataRow a_row)
        {
            lastError = null;
            try
            {
                ClientInfo.CurrentDBEngine.executeTransaction(new ProcedureCall(a_procedure, a_row.ItemArray));
            }
            catch (Exception ex)
            {
                lastError = ex;
            }
        }

        public static void check()
        {
            if (lastError != null)
                throw lastError;
        }
    }

    /// <summary>
    /// Creates a class of this process by name and calls its members by name.
    /// </summary>
    public class Proxy
    {
        private string name;
        private object target;

        public Proxy(string a_name)
        {
            name = a_name;
        }

        public void createClass(string a_class_name)
        {
            target = lib.util.TypeHelper.CreateInstance(a_class_name, new object[0]);
        }

        public object invoke(string a_method, object[] a_args)
        {
            return target.GetType().GetMethod(a_method).Invoke(target, a_args);
        }
    }
}

namespace lib.client
{
    public class ClientGlobal
    {
        public static System.Windows.Forms.Form MainForm
        {
            get { return lib.ui.appform.UIMainForm.activeMainForm; }
        }
    }
}
