using System;

namespace lib.ui.appform
{
    /// <summary>
    /// A row of the active schedules: its status is ACT (active), INK (waiting) or I (inactive).
    /// </summary>
    public class ScheduleData
    {
        public const string ACT = "A";
        public const string INK = "K";

        public string exe_status;
        public string prog_name;
        public long sche_seq;
    }

    /// <summary>
    /// Runs a schedule once: its detail opens with the program's name.
    /// </summary>
    public class UIViewReportScheduleDetail : lib.ui.form.UIFunctionFormView
    {
        public lib.ui.control.UILabel dataLabel1 = new lib.ui.control.UILabel();

        public UIViewReportScheduleDetail()
        {
            dataLabel1.Dock = System.Windows.Forms.DockStyle.Top;
            Controls.Add(dataLabel1);
        }
    }

    public static class ScheduleRunner
    {
        /// <summary>
        /// Opens the schedule's detail to run it once.
        /// </summary>
        public static void runSchedule(this UIViewReportSchedule a_view, ScheduleData a_row)
        {
            UIViewReportScheduleDetail _form = (UIViewReportScheduleDetail)UIFormFactory.instantiateForm("appform.ViewReportScheduleDetail");
            _form.dataLabel1.Text = a_row.prog_name;
            DockingSite.showView(_form, UIViewController.VIEW_POSITION_TAB_PARENT);
        }
    }
}
