using System;
using System.Data;
using System.Net.Mail;
using lib.data;
using lib.info;

namespace lib.ui.form
{
    /// <summary>
    /// Runs a screen's named functions: each is the SQL key of that name, its arguments the
    /// parameters p0, p1 …, its result the first value it reads.
    /// </summary>
    public class ScriptEngine
    {
        public object runFunction(string a_name, object[] a_args)
        {
            ParameterRow _param = new ParameterRow();
            for (int i = 0; i < a_args.Length; i++)
                _param.add("p" + i, a_args[i]);
            DataTable _table = ClientInfo.CurrentDBEngine.retrieveTable(a_name, _param);
            return _table.Rows.Count == 0 ? "" : _table.Rows[0][0];
        }

        /// <summary>
        /// A message from the system's address (setting SYSTEM_EMAIL).
        /// </summary>
        public MailMessage getSysMailInfo()
        {
            MailMessage _msg = new MailMessage();
            _msg.From = new MailAddress(lib.util.EnvInfo.getProp("SYSTEM_EMAIL", "system@localhost"));
            return _msg;
        }
    }
}
