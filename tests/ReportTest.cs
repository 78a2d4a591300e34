/*
 * Creates a report from its class name, runs it on a one-row table and checks the exported PDF,
 * then opens the SMS routing form and the history view on screen.
 */
using System.Data;
using System.IO;
using System.Text;
using System.Windows.Forms;
using GrapeCity.ActiveReports.Export.Pdf.Section;
using lib.report;
using lib.service;
using lib.ui.control;
using lib.util;
using Xunit;

namespace tests
{
    /// <summary>
    /// A report created by its class name runs on a table and exports; the server's SMS dialogs open.
    /// </summary>
    public class ReportTest
    {
        [Fact]
        public void reportRunsOnATableAndExports()
        {
            DataTable users = new DataTable();
            users.Columns.Add("user_code");
            users.Rows.Add("ann");
            // CreateInstance takes the full class name and an empty argument array, which selects
            // the parameterless constructor.
            RptUserListing report = (RptUserListing)TypeHelper.CreateInstance("lib.report.RptUserListing", new object[0]);
            report.DataSource = users;
            report.Run();
            MemoryStream pdf = new MemoryStream();
            new PdfExport().Export(report.Document, pdf);
            Assert.Contains("ann", Encoding.UTF8.GetString(pdf.ToArray()));
        }

        [Fact]
        public void smsDialogsOpen()
        {
            using (Form routing = new GatewayFuncForm(new PelvodexApiHost(Util.CO_SYSTEM_SITE, "127.0.0.1", 0, null)))
            using (ViewSMSHistory history = new ViewSMSHistory())
            {
                routing.Show();
                history.DataSource = new DataTable();
                history.Show();
                // DoEvents runs the pending window messages, so both forms are shown before their
                // Visible flags and the title are checked.
                Application.DoEvents();
                Assert.True(routing.Visible);
                Assert.Equal("SMS Gateway Routing and History", routing.Text);
                Assert.True(history.Visible);
                // The forms are closed before the using blocks dispose them.
                history.Close();
                routing.Close();
            }
        }
    }
}
