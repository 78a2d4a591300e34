/*
 * Drives the library's screens from the client's main form that ClientTest.start opens, then
 * checks the results in the controls and, through DataEngineTest.sql, in the database. Each test
 * that writes rows inserts its own records first and deletes them in a finally block. Dialog
 * answers are queued with ClientTest.answer before the action that asks for them. The press helper
 * reaches DataGridView's protected handlers by reflection to stand in for mouse input. A modal
 * input form is driven by a timer that ticks inside that form's own message loop.
 */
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
    /// The library's grid and screens, opened from the client's main form on the shipped database.
    /// </summary>
    public class ScreenTest
    {
        /// <summary>
        /// Looks up the protected overload by the argument's runtime type, so a_method must name a
        /// DataGridView handler taking MouseEventArgs (for "OnMouseDown") or EventArgs (for
        /// anything else); otherwise GetMethod returns null and the call throws.
        /// </summary>
        private static void press(DataGridView a_cells, int a_row, string a_method)
        {
            Rectangle row = a_cells.GetRowDisplayRectangle(a_row, false);
            // The mouse-down lands 5 pixels right of and below the row rectangle's corner, as one
            // left click with no wheel delta.
            object[] args = a_method == "OnMouseDown" ? new object[] { new MouseEventArgs(MouseButtons.Left, 1, row.X + 5, row.Y + 5, 0) } : new object[] { EventArgs.Empty };
            typeof(DataGridView).GetMethod(a_method, BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { args[0].GetType() }, null).Invoke(a_cells, args);
        }

        /// <summary>
        /// A screen's grid bound to its rows: cell formats, the pressed row selected, and only the selected rows deleted once confirmed.
        /// </summary>
        [Fact]
        public void gridSelectsThePressedRowKeepsCellFormatsAndDeletesTheSelectedRows()
        {
            UIMainForm main = ClientTest.start();
            UIViewSystemStaticParamDetail detail = (UIViewSystemStaticParamDetail)main.startFunction("appform.ViewSystemStaticParamDetail").view;
            UIGrid grid = detail.Controls.OfType<UIGrid>().Single();
            // The two column lookups differ only in case and return the same column object.
            Assert.Same(grid.RootTable.Columns["param_type"], grid.RootTable.Columns["PARAM_TYPE"]);
            DataGridView cells = grid.Controls.OfType<DataGridView>().Single();
            // The table has six rows, keyed k0 to k5. Only row 0 has param_type "*S"; the rest are
            // "GEN". Both flags start false.
            DataTable rows = new DataTable();
            foreach (string column in new[] { "param_type", "param_code", "name", "key" })
                rows.Columns.Add(column);
            rows.Columns.Add("prerequisite", typeof(bool));
            rows.Columns.Add("selected", typeof(bool));
            for (int i = 0; i < 6; i++)
                rows.Rows.Add(i == 0 ? "*S" : "GEN", "P" + i, "n", "k" + i, false, false);
            // The rows are accepted as unchanged before binding. The later rows.Select() with no
            // filter returns only current rows, so deleted rows drop out of the key lists.
            rows.AcceptChanges();
            // The old columns are cleared so the grid takes its columns from the new table.
            grid.RootTable.Columns.Clear();
            grid.DataSource = rows;
            // Only the "*S" row is checked: its cell at index 1 is drawn purple.
            Assert.Equal(Color.Purple, cells.Rows[0].Cells[1].Style.ForeColor);

            // In user selection mode, pressing row 2 sets that row's "selected" column. The assert
            // then proves that k2 is the only row marked.
            grid.gridAttribute.autoSelection = UIGridAttribute.MODE_USER;
            press(cells, 2, "OnMouseDown");
            Assert.Equal(new object[] { "k2" }, rows.Select("selected = true").Select(r => r["key"]).ToArray());

            cells.ClearSelection();
            // Rows 1 and 3 (k1 and k3) are selected. The queued Yes confirms the delete, which
            // leaves k0, k2, k4 and k5.
            cells.Rows[1].Selected = cells.Rows[3].Selected = true;
            ClientTest.answer(DialogResult.Yes);
            grid.Delete();
            Assert.Equal(new[] { "k0", "k2", "k4", "k5" }, rows.Select().Select(r => (string)r["key"]).ToArray());

            // Three of the four rows left are deleted; the fourth stays.
            grid.DataSource = rows;
            // After rebinding, positions 1 to 3 hold k2, k4 and k5, so only k0 survives.
            cells.ClearSelection();
            cells.Rows[1].Selected = cells.Rows[2].Selected = cells.Rows[3].Selected = true;
            ClientTest.answer(DialogResult.Yes);
            grid.Delete();
            Assert.Equal(new[] { "k0" }, rows.Select().Select(r => (string)r["key"]).ToArray());
        }

        /// <summary>
        /// Counts how often the screen is set up.
        /// </summary>
        private class CountedScreen : UIViewCodeTablesEdit
        {
            /// <summary>
            /// The override only increments this counter and does not run the base setup, so the
            /// counter shows how many times showView runs initializeUI.
            /// </summary>
            public int initialized;

            public override void initializeUI()
            {
                initialized++;
            }
        }

        [Fact]
        public void controlScreensOpenSaveForTheCheckerDeleteAndLockSystemKeys()
        {
            UIMainForm main = ClientTest.start();
            // The test adds one "*S" parameter and one "GEN" parameter. Both are removed in the
            // finally block.
            DataEngineTest.sql("insert into static_param (param_type, param_code, name, `char`, prerequisite) values ('*S', 'TVERSION', 'Version', '1.0', 1), ('GEN', 'TACCOUNT', 'Mail account', 'ops@localhost', 0)");
            try
            {
                UIControlFormView master = (UIControlFormView)main.startFunction("appform.ViewSystemStaticParam").view;
                master.tbOpen_ActionPerformed(master, EventArgs.Empty);
                // A subset check is used because the shipped parameters are opened alongside the
                // test's two.
                Assert.Subset(new HashSet<string>(master.DataSetControl.getCurrentTable().Rows.Cast<DataRow>().Select(r => (string)r["param_code"])), new HashSet<string> { "TVERSION", "TACCOUNT" });

                // New and Save: with maker-checker the new record waits for a checker, and closing asks nothing more.
                master.InvokeNewControlChild();
                // The new child row is read from index 0 of the current table.
                DataRow added = master.DataSetControl.getCurrentTable().Rows[0];
                added["param_type"] = "GEN";
                added["param_code"] = "TTIMEOUT";
                master.tbSave_ActionPerformed(master, EventArgs.Empty);
                Assert.True(master.DataSetControl.IsSaveSuccess);
                Assert.False(master.DataSetControl.IsModified());
                // Under maker-checker, the saved record is queued in checker_approval with its key
                // columns joined as "GEN;TTIMEOUT". The next assert shows static_param itself is
                // untouched.
                Assert.Equal("GEN;TTIMEOUT", DataEngineTest.sql("select control_key_value from checker_approval where func_code = 'appform.ViewSystemStaticParam' and action = 'ADDED' and control_key_value = 'GEN;TTIMEOUT'"));
                Assert.Equal(0L, DataEngineTest.sql("select count(*) from static_param where param_code = 'TTIMEOUT'"));

                // The detail lists the parameters; a double click edits a row, OK writes it, Cancel leaves it; a "*S" one locks its keys.
                UIViewSystemStaticParamDetail detail = (UIViewSystemStaticParamDetail)main.startFunction("appform.ViewSystemStaticParamDetail").view;
                UIGrid grid = detail.Controls.OfType<UIGrid>().Single();
                DataTable listed = (DataTable)grid.DataSource;
                // The grid's current row is set to the index of TACCOUNT in the bound table, so
                // the double click below opens that record.
                grid.Row = listed.Rows.IndexOf(listed.Select("param_code = 'TACCOUNT'")[0]);
                // The double click opens the input form as a modal dialog, so press does not
                // return until the dialog closes. The timer ticks inside the dialog's loop. It
                // polls until the form exists, then stops itself so it acts once. It fills the
                // form and clicks OK, which ends the dialog.
                Timer edit = new Timer { Interval = 50 };
                string typed = null;
                edit.Tick += (s, e) =>
                {
                    UIViewSystemStaticParamDetailInput input = Application.OpenForms.OfType<UIViewSystemStaticParamDetailInput>().FirstOrDefault();
                    if (input == null)
                        return;
                    edit.Stop();
                    ClientTest.find<UITextBox>(input, "txtName").Text = "Ops mail";
                    UINumericTextBox numeric = ClientTest.find<UINumericTextBox>(input, "txtNumeric");
                    // Each character of "abc45" is passed through the box's WndProc as a message
                    // carrying that character. The captured text "45" shows that the letters were
                    // rejected.
                    foreach (char key in "abc45")
                        typeof(TextBoxBase).GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(numeric, new object[] { Message.Create(numeric.Handle, 0x0102, (IntPtr)key, IntPtr.Zero) });
                    typed = numeric.Text;
                    ClientTest.find<Button>(input, "btnOK").PerformClick();
                };
                edit.Start();
                press(grid.Controls.OfType<DataGridView>().Single(), grid.Row, "OnDoubleClick");
                Assert.Equal("Ops mail", DataEngineTest.sql("select name from static_param where param_code = 'TACCOUNT'"));
                Assert.Equal("45", typed);
                Assert.Equal(45L, DataEngineTest.sql("select `numeric` from static_param where param_code = 'TACCOUNT'"));

                // DataSource is read again after the edit, not taken from the earlier table.
                listed = (DataTable)grid.DataSource;
                UIDetailDataRowInputView system = detail.openInputView(listed.Select("param_code = 'TVERSION'")[0], false);
                Assert.Equal("TVERSION", ClientTest.find<UITextBox>(system, "txtParamCode").Text);
                // For the "*S" parameter, the type box is disabled.
                Assert.False(ClientTest.find<UITextBox>(system, "txtParamType").Enabled);
                ClientTest.find<UITextBox>(system, "txtName").Text = "Changed";
                // Cancel discards the typed name. The row in the grid and the database both keep
                // "Version".
                ClientTest.find<Button>(system, "btnCancel").PerformClick();
                Assert.Equal("Version", listed.Select("param_code = 'TVERSION'")[0]["name"]);
                Assert.Equal("Version", DataEngineTest.sql("select name from static_param where param_code = 'TVERSION'"));

                // Delete, once confirmed, removes the opened records (here the test's own).
                master.tbOpen_ActionPerformed(master, EventArgs.Empty);
                DataTable opened = master.DataSetControl.getCurrentTable();
                // DataRowCollection.Remove drops the other opened rows from the table without
                // marking them deleted. The delete then acts only on TVERSION and TACCOUNT.
                foreach (DataRow other in opened.Select("param_code not in ('TVERSION', 'TACCOUNT')"))
                    opened.Rows.Remove(other);
                // Two answers are queued: Yes confirms the delete, and OK closes the message shown
                // after it.
                ClientTest.answer(DialogResult.Yes, DialogResult.OK);
                master.tbDelete_ActionPerformed(master, EventArgs.Empty);
                Assert.True(master.DataSetControl.IsClearSuccess);
                Assert.Equal(0L, DataEngineTest.sql("select count(*) from static_param where param_code in ('TVERSION', 'TACCOUNT')"));

                // A screen whose function has no SQL key opens, starts and saves nothing; a screen is set up once.
                UIControlFormView codes = (UIControlFormView)main.startFunction("appform.ViewCodeTablesEdit").view;
                // Open, New and Save all run on this screen, yet its current table stays null.
                codes.tbOpen_ActionPerformed(codes, EventArgs.Empty);
                codes.InvokeNewControlChild();
                codes.tbSave_ActionPerformed(codes, EventArgs.Empty);
                Assert.Null(codes.DataSetControl.getCurrentTable());
                CountedScreen counted = new CountedScreen();
                main.showView(counted);
                // showView set the screen up exactly once.
                Assert.Equal(1, counted.initialized);

                // The report job item screen reads its records.
                DataEngineTest.sql("replace into report_job_item (REPORT_JOB_CODE, CODE, NAME, USE_AUTO_DATE_PARAMS) values ('TJOB1', 'ITEM1', 'Daily users', '1')");
                UIControlFormView item = (UIControlFormView)main.startFunction("appform.ViewReportJobItem").view;
                item.tbOpen_ActionPerformed(item, EventArgs.Empty);
                // The stored '1' in USE_AUTO_DATE_PARAMS shows as a checked box.
                Assert.True(ClientTest.find<UICheckBox>(item, "chkUseAutoDateParams").Checked);
            }
            finally
            {
                // TTIMEOUT never reached static_param, so its only trace is removed from
                // checker_approval.
                DataEngineTest.sql("delete from static_param where param_code in ('TVERSION', 'TACCOUNT')");
                DataEngineTest.sql("delete from checker_approval where func_code = 'appform.ViewSystemStaticParam' and control_key_value = 'GEN;TTIMEOUT'");
                DataEngineTest.sql("delete from report_job_item where REPORT_JOB_CODE = 'TJOB1'");
            }
        }

        [Fact]
        public void reportPreviewShowsTheReportOfItsSqlKeyAndExports()
        {
            UIMainForm main = ClientTest.start();
            // The report class is given by m_report_name and its query by the SQL key
            // m_report_sql. The shown document starts with that query's tab-separated column
            // headers.
            ReportParam param = new ReportParam { m_report_sql = "SQLStatement", m_report_param = "none", m_report_name = "lib.report.RptUserListing" };
            UIViewReportPreviewZENTEDEX.showReport(param);
            UIViewReportPreviewZENTEDEX preview = (UIViewReportPreviewZENTEDEX)main.MdiChildren.Cast<UIFunctionForm>().Last().view;
            Assert.StartsWith("sql_id\tdescription", preview.viewer.Document.Text);

            // A fresh GUID-named temporary folder keeps the exported files from meeting earlier
            // runs.
            string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(dir);
            try
            {
                foreach (string format in new[] { ".png", ".pdf", ".rtf", ".xml", ".xls" })
                {
                    UIViewReportPreviewZENTEDEX.exportReport(param, Path.Combine(dir, "report" + format), format);
                    // The file is read as text whatever its format. The check only needs the
                    // header text to appear somewhere in its bytes.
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
            // Schedule 901 is added as 'A' and 902 as 'I'. The asserts show that they are listed
            // as "ACTIVE" and " INACTIVE" (with a leading space), and that the active row is
            // coloured aquamarine.
            DataEngineTest.sql("insert into active_schedule (sche_seq, exe_status, prog_name, sche_name) values (901, 'A', 'RptDaily', 'Daily'), (902, 'I', 'RptMonthly', 'Monthly')");
            try
            {
                UIViewReportSchedule schedules = (UIViewReportSchedule)main.startFunction("appform.ViewReportSchedule").view;
                UIGrid grid = ClientTest.find<UIGrid>(schedules, "gridData");
                // This looks up a grid row by its program name. The first row whose prog_name
                // equals the argument is used.
                Func<string, GridEXRow> row = program => grid.GetRows().First(r => r.Cells["prog_name"].Value.Equals(program));
                Assert.Equal("ACTIVE", row("RptDaily").Cells["exe_status"].Value);
                Assert.Equal(" INACTIVE", row("RptMonthly").Cells["exe_status"].Value);
                Assert.Equal(Color.Aquamarine, row("RptDaily").FormatStyle.BackColor);

                grid.Row = row("RptMonthly").Position;
                // The ad hoc run action is a private field, reached by reflection. Run on the
                // selected RptMonthly row, it opens a detail window as the newest MDI child.
                UITaskAction runAdhoc = (UITaskAction)typeof(UIViewReportSchedule).GetField("taskRunAdhoc", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(schedules);
                runAdhoc.performAction(schedules, EventArgs.Empty);
                UIViewReportScheduleDetail detail = (UIViewReportScheduleDetail)main.MdiChildren.Cast<UIFunctionForm>().Last().view;
                Assert.Equal("RptMonthly", detail.dataLabel1.Text);

                // After approved runs the list shows the statuses as they are then.
                DataEngineTest.sql("update active_schedule set exe_status = 'A' where sche_seq = 902");
                // doAfterApprove is given one approved schedule, 901. It opens that schedule's
                // detail, and the list is read again: 902, now 'A' in the database, shows
                // "ACTIVE".
                typeof(UIViewReportSchedule).GetMethod("doAfterApprove", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(schedules, new object[] { new List<ScheduleData> { new ScheduleData { exe_status = ScheduleData.ACT, prog_name = "RptDaily", sche_seq = 901 } } });
                Assert.Equal("RptDaily", ((UIViewReportScheduleDetail)main.MdiChildren.Cast<UIFunctionForm>().Last().view).dataLabel1.Text);
                Assert.Equal("ACTIVE", row("RptMonthly").Cells["exe_status"].Value);
            }
            finally
            {
                DataEngineTest.sql("delete from active_schedule where sche_seq in (901, 902)");
            }

            UIViewImagePreview preview = (UIViewImagePreview)main.startFunction("appform.ViewImagePreview").view;
            // A 40 by 30 image is painted all red.
            Bitmap image = new Bitmap(40, 30);
            using (Graphics g = Graphics.FromImage(image))
                g.Clear(Color.Red);
            preview.SetImage(image);
            Panel canvas = ClientTest.find<Panel>(preview, "pImage");
            using (Bitmap shown = new Bitmap(canvas.Width, canvas.Height))
            {
                canvas.DrawToBitmap(shown, new Rectangle(Point.Empty, canvas.Size));
                // Pixel (39, 29), the image's last pixel, is red in the panel, but (45, 35), just
                // beyond it, is not. So the image is drawn at its own size from the panel's
                // top-left corner.
                Assert.Equal(Color.Red.ToArgb(), shown.GetPixel(39, 29).ToArgb());
                Assert.NotEqual(Color.Red.ToArgb(), shown.GetPixel(45, 35).ToArgb());
            }

            // The legend is hosted in a shown form so that it has a handle and a laid-out size
            // before an entry is added.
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
                    // Every pixel of the first legend entry is scanned for the entry's blue.
                    Assert.Contains(Enumerable.Range(0, shown.Width).SelectMany(x => Enumerable.Range(0, shown.Height).Select(y => shown.GetPixel(x, y).ToArgb())), c => c == Color.Blue.ToArgb());
                }
            }

            // Each of these functions opens a window that is visible; the function name is the
            // message if it does not.
            foreach (string hollow in new[] { "appform.ViewCheckerApproval", "appform.ViewCodeTablesEdit", "appform.ViewPasswordPolicy", "appform.ViewReportJob", "appform.ViewUploadPreview", "appform.ViewReportExcelExport", "appform.ViewSendDoc", "appform.ViewReportPreviewBase" })
                Assert.True(main.startFunction(hollow).Visible, hollow);
        }
    }
}
