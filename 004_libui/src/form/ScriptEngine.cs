using System;
using System.Net.Mail;

namespace lib.ui.form
{
    /// <summary>
    /// A screen's script functions. The only caller, the send-document screen's mail code, is
    /// never run, so the functions give nothing.
    /// </summary>
    public class ScriptEngine
    {
        public object runFunction(string a_name, object[] a_args)
        {
            return null;
        }

        public MailMessage getSysMailInfo()
        {
            return null;
        }
    }
}
