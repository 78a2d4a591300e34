using System;
using System.Diagnostics;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace lib.common
{
    public class Utils
    {
        /// <summary>
        /// The full name of the method that asks, as Type.Method.
        /// </summary>
        public static string CurrentMethodFullName
        {
            get
            {
                MethodBase _method = new StackFrame(1).GetMethod();
                return _method == null ? "" : _method.DeclaringType.FullName + "." + _method.Name;
            }
        }

        /// <summary>
        /// The section of the address that a function's page sits in: the asking method's name.
        /// </summary>
        public static string CurrentMethodSection
        {
            get
            {
                MethodBase _method = new StackFrame(1).GetMethod();
                return _method == null ? "" : _method.Name;
            }
        }

        /// <summary>
        /// The value of a "name=value" argument of the program's command line, "" when absent.
        /// </summary>
        public static string getProcessCommandLineArgValue(string a_name)
        {
            foreach (string _arg in Environment.GetCommandLineArgs())
                if (_arg.StartsWith(a_name + "=", StringComparison.OrdinalIgnoreCase))
                    return _arg.Substring(a_name.Length + 1);
            return "";
        }
    }

    /// <summary>
    /// The server's time; the client's engine runs on this machine in this version.
    /// </summary>
    public class ServerDateTime
    {
        public static DateTime Now
        {
            get { return DateTime.Now; }
        }
    }

    /// <summary>
    /// The environment the client is deployed in: setting Environment (e.g. CUAT).
    /// </summary>
    public class ApplicationInfo
    {
        public static bool isCUAT()
        {
            return lib.util.EnvInfo.getProp("Environment", "") == "CUAT";
        }
    }

    public class AppSectionLogger
    {
        public static void Debug(string a_msg)
        {
            Trace.WriteLine(a_msg, "DEBUG");
        }
    }

    /// <summary>
    /// A price feed's one-time token: the SHA-256 of the product name and the time, in hex.
    /// </summary>
    public class OtpHelper
    {
        public static string GeneratePriceFeedToken(string a_name, string a_timestamp)
        {
            using (SHA256 _sha = SHA256.Create())
                return BitConverter.ToString(_sha.ComputeHash(Encoding.UTF8.GetBytes(a_name + a_timestamp))).Replace("-", "");
        }
    }

    public delegate void InvokeHandler(object a_sender, params object[] a_param);

    public class UIHelpers
    {
        /// <summary>
        /// Shows the address in the user's own browser.
        /// </summary>
        public static void showHelpByBrowser(string a_url)
        {
            Process.Start(a_url);
        }

        /// <summary>
        /// Runs the handler on the control's thread, whichever thread asks.
        /// </summary>
        public static void invokeAnyWay(Control a_control, InvokeHandler a_handler, params object[] a_param)
        {
            if (a_control != null && a_control.InvokeRequired)
                a_control.BeginInvoke(a_handler, a_control, a_param);
            else
                a_handler(a_control, a_param);
        }

        /// <summary>
        /// Shows the hint in the main form's title for some seconds.
        /// </summary>
        public static void showHint(string a_hint, int a_seconds)
        {
            Form _main = lib.client.ClientGlobal.MainForm;
            if (_main == null)
                return;
            string _title = _main.Text;
            _main.Text = _title + " - " + a_hint;
            System.Windows.Forms.Timer _timer = new System.Windows.Forms.Timer { Interval = a_seconds * 1000 };
            _timer.Tick += (s, e) => { _timer.Dispose(); _main.Text = _title; };
            _timer.Start();
        }
    }
}
