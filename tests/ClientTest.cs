using System;
using System.Linq;
using System.Windows.Forms;
using lib.ui.appform;
using lib.ui.form;
using obmeno.ui;
using Xunit;

namespace tests
{
    /// <summary>
    /// C1: the client's start loads its engine and the main form with the function list; a function opens its view.
    /// </summary>
    public class ClientTest
    {
        internal static UIMainForm start()
        {
            GTSClientStartup startup = new GTSClientStartup();
            startup.startup();
            return startup.mainForm;
        }

        [Fact]
        public void mainFormListsTheFunctionsOpensThemAndEndsTheClient()
        {
            UIMainForm main = start();
            string[] entries = main.getMenu().Items.Cast<ToolStripMenuItem>().SelectMany(m => m.DropDownItems.Cast<ToolStripItem>()).Select(i => i.Text).ToArray();
            Assert.Contains("System Parameters", entries);
            Assert.Contains("Report Schedules", entries);
            Assert.DoesNotContain("Report Schedule Detail", entries);

            UIFunctionForm form = main.startFunction("appform.ViewImagePreview");
            Assert.IsType<UIViewImagePreview>(form.view);
            Assert.Same(form, main.startFunction("appform.ViewImagePreview"));
            Assert.Single(main.MdiChildren);

            // Closing the main form ends the message loop the client runs without a form.
            bool closed = false;
            Timer close = new Timer { Interval = 100 };
            close.Tick += (s, e) => { close.Stop(); closed = true; main.Close(); };
            close.Start();
            Application.Run();
            Assert.True(closed);
            Assert.False(main.Visible);
        }
    }
}
