using System;
using System.Data;
using lib.data;
using lib.info;

namespace lib.SmartUtility
{
    /// <summary>
    /// The system parameters of static_param, by code.
    /// </summary>
    public class UISystemParam
    {
        /// <summary>
        /// The char value of the parameter, "" when there is none.
        /// </summary>
        public static string GetValue(string a_param_code)
        {
            ParameterRow _param = new ParameterRow();
            _param.add("param_code", a_param_code);
            DataTable _table = ClientInfo.CurrentDBEngine.retrieveTable("SmartUtility.UISystemParam", _param);
            return _table.Rows.Count == 0 ? "" : Convert.ToString(_table.Rows[0]["char"]);
        }
    }
}
