using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using GrapeCity.ActiveReports.Viewer.Win;
using Janus.Windows.GridEX;
using lib.data;
using lib.info;
using lib.ui.appform;
using lib.ui.control;
using lib.ui.form;
using Xunit;

namespace tests
{
    /// <summary>
    /// U1–U4: the library's grid and screens, opened from the client's main form on the shipped database.
    /// </summary>
    public class ScreenTest
    {
        [Fact]
        public void gridBindsPostsSelectionFillsLookupsAndDeletesAfterConfirming()
        {
            ClientTest.start();
            DataEngineTest.sql("replace into export_option (ExportOption, Description) values ('PDF', 'As PDF'), ('XLS', 'As Excel')");
            DataTable rows = new DataTable();
            rows.Columns.Add("key");
            rows.Columns.Add("selected", typeof(bool));
            rows.Columns.Add("export");
            rows.Rows.Add("1", false, "PDF");
            rows.Rows.Add("2", false, "XLS");
            rows.Rows.Add("3", false, "PDF");
            rows.AcceptChanges();

            using (UIFunctionFormView view = new UIFunctionFormView())
            {
                UIGrid grid = new UIGrid { Dock = DockStyle.Fill };
                view.Controls.Add(grid);
                ParameterRow lookup = new ParameterRow();
                lookup.add("&sql", "Y");
                grid.gridAttribute = new UIGridAttribute { ignoreDeletingRecords = UIGridAttribute.MODE_AUTO };
                grid.gridAttribute.lookupAttributes.Add(new UILookupAttribute { gridViewName = "export", param = lookup, cond = "in SITE0_MST.Export" });
                view.Show();
                grid.DataSource = rows;
                Assert.Equal(3, grid.RowCount);

                grid.setAllRowsSelected(true);
                Assert.All(rows.Rows.Cast<DataRow>(), r => Assert.True((bool)r["selected"]));

                grid.initializeUI();
                GridEXColumn export = grid.RootTable.Columns["export"];
                Assert.Equal(EditType.DropDownList, export.EditType);
                Assert.Equal(new[] { "As PDF", "As Excel" }, export.ValueList.Select(i => i.Text).ToArray());

                grid.Row = 1;
                ClientTest.answer(DialogResult.Yes);
                grid.Delete();
                Assert.Equal(DataRowState.Deleted, rows.Rows[1].RowState);
                Assert.Equal(2, grid.RowCount);
            }
        }

        [Fact]
        public void controlScreensOpenSaveForTheCheckerDeleteAndLockSystemKeys()
        {
            UIMainForm main = ClientTest.start();
            DataEngineTest.sql("delete from static_param");
            DataEngineTest.sql("insert into static_param (param_type, param_code, name, `char`, prerequisite) values ('*S', 'VERSION', 'Version', '1.0', 1), ('GEN', 'ACCOUNT', 'Mail account', 'ops@localhost', 0)");
            UIControlFormView master = (UIControlFormView)main.startFunction("appform.ViewSystemStaticParam").view;

            master.tbOpen_ActionPerformed(master, EventArgs.Empty);
            Assert.Equal(new[] { "VERSION", "ACCOUNT" }, master.DataSetControl.getCurrentTable().Rows.Cast<DataRow>().Select(r => (string)r["param_code"]).OrderByDescending(c => c).ToArray());

            // New and Save: with maker-checker the new record waits for a checker.
            master.InvokeNewControlChild();
            DataRow added = master.DataSetControl.getCurrentTable().Rows[0];
            added["param_type"] = "GEN";
            added["param_code"] = "TIMEOUT";
            master.tbSave_ActionPerformed(master, EventArgs.Empty);
            Assert.True(master.DataSetControl.IsSaveSuccess);
            Assert.Equal("GEN;TIMEOUT", DataEngineTest.sql("select control_key_value from checker_approval where func_code = 'appform.ViewSystemStaticParam' and action = 'ADDED' order by create_time desc limit 1"));
            Assert.Equal(0L, DataEngineTest.sql("select count(*) from static_param where param_code = 'TIMEOUT'"));

            // The detail lists the parameters; the input of a "*S" one locks its keys and defaults.
            UIViewSystemStaticParamDetail detail = (UIViewSystemStaticParamDetail)main.startFunction("appform.ViewSystemStaticParamDetail").view;
            DataTable listed = (DataTable)detail.getGrid().DataSource;
            UIDetailDataRowInputView system = detail.openInputView(listed.Select("param_type = '*S'")[0], false);
            UIDetailDataRowInputView general = detail.openInputView(listed.Select("param_type = 'GEN'")[0], false);
            Assert.Equal("VERSION", ClientTest.find<UITextBox>(system, "txtParamCode").Text);
            Assert.False(ClientTest.find<UITextBox>(system, "txtParamType").Enabled);
            Assert.True(ClientTest.find<UITextBox>(general, "txtParamType").Enabled);
            system.Close();
            general.Close();

            // Delete, once confirmed, removes the opened records.
            master.tbOpen_ActionPerformed(master, EventArgs.Empty);
            ClientTest.answer(DialogResult.Yes, DialogResult.OK);
            master.tbDelete_ActionPerformed(master, EventArgs.Empty);
            Assert.True(master.DataSetControl.IsClearSuccess);
            Assert.Equal(0L, DataEngineTest.sql("select count(*) from static_param"));

            // The report job item screen reads its records.
            DataEngineTest.sql("replace into report_job_item (REPORT_JOB_CODE, CODE, NAME, USE_AUTO_DATE_PARAMS) values ('JOB1', 'ITEM1', 'Daily users', '1')");
            UIControlFormView item = (UIControlFormView)main.startFunction("appform.ViewReportJobItem").view;
            item.tbOpen_ActionPerformed(item, EventArgs.Empty);
            Assert.True(ClientTest.find<UICheckBox>(item, "chkUseAutoDateParams").Checked);
        }

        [Fact]
        public void reportPreviewShowsTheReportOfItsSqlKeyAndExports()
        {
            UIMainForm main = ClientTest.start();
            ReportParam param = new ReportParam { m_report_sql = "SQLStatement", m_report_param = "none", m_report_name = "lib.report.RptUserListing" };
            UIViewReportPreviewZENTEDEX.showReport(param);
            UIViewReportPreviewZENTEDEX preview = (UIViewReportPreviewZENTEDEX)main.MdiChildren.Cast<UIFunctionForm>().Last().view;
            Assert.StartsWith("sql_id\tdescription", preview.viewer.Document.Text);

            string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(dir);
            try
            {
                foreach (string format in new[] { ".pdf", ".rtf", ".xml", ".xls" })
                {
                    UIViewReportPreviewZENTEDEX.exportReport(param, Path.Combine(dir, "report" + format), format);
                    Assert.Contains("sql_id\tdescription", File.ReadAllText(Path.Combine(dir, "report" + format)));
                }
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void scheduleListImagePreviewLegendAndHollowScreens()
        {
            UIMainForm main = ClientTest.start();
            DataEngineTest.sql("replace into active_schedule (sche_seq, exe_status, prog_name, sche_name) values (1, 'A', 'RptDaily', 'Daily'), (2, 'I', 'RptMonthly', 'Monthly')");
            UIViewReportSchedule schedules = (UIViewReportSchedule)main.startFunction("appform.ViewReportSchedule").view;
            UIGrid grid = ClientTest.find<UIGrid>(schedules, "gridData");
            GridEXRow daily = grid.GetRows().First(r => r.Cells["prog_name"].Value.Equals("RptDaily"));
            GridEXRow monthly = grid.GetRows().First(r => r.Cells["prog_name"].Value.Equals("RptMonthly"));
            Assert.Equal("ACTIVE", daily.Cells["exe_status"].Value);
            Assert.Equal(" INACTIVE", monthly.Cells["exe_status"].Value);
            Assert.Equal(Color.Aquamarine, daily.FormatStyle.BackColor);

            grid.Row = monthly.Position;
            UITaskAction runAdhoc = (UITaskAction)typeof(UIViewReportSchedule).GetField("taskRunAdhoc", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(schedules);
            runAdhoc.performAction(schedules, EventArgs.Empty);
            UIViewReportScheduleDetail detail = (UIViewReportScheduleDetail)main.MdiChildren.Cast<UIFunctionForm>().Last().view;
            Assert.Equal("RptMonthly", detail.dataLabel1.Text);

            UIViewImagePreview preview = (UIViewImagePreview)main.startFunction("appform.ViewImagePreview").view;
            Bitmap image = new Bitmap(40, 30);
            using (Graphics g = Graphics.FromImage(image))
                g.Clear(Color.Red);
            preview.SetImage(image);
            Panel canvas = ClientTest.find<Panel>(preview, "pImage");
            using (Bitmap shown = new Bitmap(canvas.Width, canvas.Height))
            {
                canvas.DrawToBitmap(shown, new Rectangle(Point.Empty, canvas.Size));
                Assert.Equal(Color.Red.ToArgb(), shown.GetPixel(39, 29).ToArgb());
                Assert.NotEqual(Color.Red.ToArgb(), shown.GetPixel(45, 35).ToArgb());
            }

            using (Form host = new Form())
            {
                UILegendBox legend = new UILegendBox { Dock = DockStyle.Fill };
                host.Controls.Add(legend);
                host.Show();
                legend.AddLegend("Buy", "circle1", Color.Blue);
                Control panel = legend.Controls[0];
                using (Bitmap shown = new Bitmap(panel.Width, panel.Height))
                {
                    panel.DrawToBitmap(shown, new Rectangle(Point.Empty, panel.Size));
                    Assert.Contains(Enumerable.Range(0, shown.Width).SelectMany(x => Enumerable.Range(0, shown.Height).Select(y => shown.GetPixel(x, y).ToArgb())), c => c == Color.Blue.ToArgb());
                }
            }

            foreach (string hollow in new[] { "appform.ViewCheckerApproval", "appform.ViewCodeTablesEdit", "appform.ViewPasswordPolicy", "appform.ViewReportJob", "appform.ViewUploadPreview", "appform.ViewReportExcelExport", "appform.ViewSendDoc", "appform.ViewReportPreviewBase" })
                Assert.True(main.startFunction(hollow).Visible, hollow);
        }
    }
}
