using System;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using lib.data;
using lib.info;
using lib.util;
using Xunit;

namespace tests
{
    /// <summary>
    /// The server's start screen as server.exe runs it, through ServiceStartup.startService.
    /// </summary>
    public class ServerStartTest
    {
        /// <summary>
        /// Runs startService with the arguments, checks the form once it is idle, then ends its
        /// message loop. It runs on the tests' own thread: under Mono, once a second thread has run
        /// a message loop, Application.Exit no longer ends the client's loop (ClientTest).
        /// </summary>
        internal static void runServer(string[] a_args, Action<ServerStartForm> a_check)
        {
            Exception _failure = null;
            EventHandler _idle = null;
            _idle = (s, e) =>
            {
                Application.Idle -= _idle;
                try
                {
                    a_check(Application.OpenForms.OfType<ServerStartForm>().First());
                }
                catch (Exception ex)
                {
                    _failure = ex;
                }
                // Gone with its loop, so a later Application.Exit has no running start screen to ask about.
                foreach (ServerStartForm _form in Application.OpenForms.OfType<ServerStartForm>().ToArray())
                    _form.Dispose();
                Application.ExitThread();
            };
            Application.Idle += _idle;
            ServiceStartup.startService(a_args);
            if (_failure != null)
                throw new Exception(_failure.Message, _failure);
        }

        internal static T field<T>(object a_obj, string a_name)
        {
            return (T)a_obj.GetType().GetField(a_name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(a_obj);
        }

        [Fact]
        public void listsTheShippedConfigurationAndStartsIt()
        {
            runServer(new string[0], form =>
            {
                ComboBox combo = field<ComboBox>(form, "comboConfig");
                Assert.Equal(new object[] { "backend@127.0.0.1" }, new object[] { combo.SelectedItem });
                Assert.Single(combo.Items);
                Button start = field<Button>(form, "btnStart");
                Assert.True(start.Enabled);
                ServerInfo.CurrentDBEngine = null;

                start.PerformClick();

                Assert.Equal("", field<Label>(form, "lblError").Text);
                Assert.False(start.Enabled);
                Assert.False(combo.Enabled);

                // The service runs its data engine on the chosen configuration.
                ServerDBEngine engine = Assert.IsType<ServerDBEngine>(ServerInfo.CurrentDBEngine);
                DbConnectionInfo info = engine.getSiteConnectionInfo(Util.CO_SYSTEM_SITE);
                Assert.Equal("backend@127.0.0.1", info.name);
                Assert.Equal(DbConnectionInfo.DBType.MySQL, info.dbType);
                Assert.True(Math.Abs((engine.getSysDateTime() - DateTime.Now).TotalMinutes) < 2);
            });
        }

        [Fact]
        public void autoStartsAndLocksTheLoginWhenReadOnly()
        {
            runServer(new[] { "-AUTO", "-readonly", "-other" }, form =>
            {
                Assert.True(form.isAutoStart);
                Assert.True(form.isReadOnly);
                Assert.False(form.isWaitMode);
                Assert.True(field<TextBox>(form, "txtUser").ReadOnly);
                Assert.True(field<TextBox>(form, "txtPassword").ReadOnly);
                Assert.False(field<Button>(form, "btnStart").Enabled);
            });
        }
    }
}
