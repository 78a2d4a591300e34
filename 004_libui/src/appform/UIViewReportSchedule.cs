/*
 * Lists report schedules from the active_schedule table of the ActiveSchedule data set in a
 * hierarchical grid, and lets the user refresh the list or run one schedule ad hoc. initializeUI
 * appends the column styles and then refreshes the grid. As rows load, status codes are turned
 * into labels and active rows are coloured. Run Adhoc opens a detail form for the selected row,
 * and doAfterApprove runs eligible schedules and then refills the data set so the grid shows the
 * new statuses.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using lib.data;
using lib.ui.control;
using lib.info;
using lib.ui.form;
using Janus.Windows.GridEX;

namespace lib.ui.appform {
	public class UIViewReportSchedule : UIFunctionFormView {
		private IContainer components;
		private UIGrid      gridData;
		private DataSet dataSet;

		private IDictionary       funcClass = new Hashtable();
		/// <summary>
		/// Its column names are the string keys that the row handlers and column styles look up,
		/// such as exe_status and prog_name. Renaming a column here breaks those lookups.
		/// </summary>
		private DataTable tableSchedule;
		private DataColumn dataColumn1;
		private DataColumn dataColumn2;
		private DataColumn dataColumn3;
		private DataColumn dataColumn4;
		private UITaskAction taskRefresh;
		private UITaskAction taskDummy1;
		private UITaskAction taskRunAdhoc;
		private DataColumn dataColumn7;
		private DataColumn dataColumn8;
		private DataColumn dataColumn9;
		private DataColumn dataColumn10;
		private DataColumn dataColumn5;
		private DataColumn dataColumn6;
		private DataColumn dataColumn11;
		private DataColumn dataColumn12;
		private DataColumn dataColumn13;
		private UIGridColumnStyle uiGridColumnStyle1;
		private UIGridColumnStyle uiGridColumnStyle2;
		private UIGridColumnStyle uiGridColumnStyle3;
		private UIGridColumnStyle uiGridColumnStyle4;
		private UIGridColumnStyle uiGridColumnStyle5;
		private UIGridColumnStyle uiGridColumnStyle6;
		private UIGridColumnStyle uiGridColumnStyle7;
		private UIGridColumnStyle uiGridColumnStyle8;
		private UIGridColumnStyle uiGridColumnStyle9;
		private UIGridColumnStyle uiGridColumnStyle10;
		private UIGridColumnStyle uiGridColumnStyle11;

		public UIViewReportSchedule() {
			this.InitializeComponent();
		}

		private void refreshGrid() {	//--
			this.gridData.refresh();
		}

		/// <summary>
		/// Rows whose raw exe_status equals "A" get a new format style with an aquamarine
		/// background, and all other rows keep the default appearance. Value.Equals throws if the
		/// cell value is null.
		/// </summary>
		private void gridData_FormattingRow(object sender, RowLoadEventArgs e) {
			if (e.Row.Cells["exe_status"].Value.Equals("A")) {
				e.Row.FormatStyle = new GridEXFormatStyle();
				e.Row.FormatStyle.BackColor = System.Drawing.Color.Aquamarine;
			}
		}

		/// <summary>
		/// Replaces the codes "A" and "I" with display text in the cell; any other value is left
		/// unchanged.
		/// </summary>
		private void gridData_LoadingRow(object sender, RowLoadEventArgs e) {
			if (e.Row.Cells["exe_status"].Value.Equals("A")) {
				e.Row.Cells["exe_status"].Value = "ACTIVE";
			}
			else if (e.Row.Cells["exe_status"].Value.Equals("I")) {
				e.Row.Cells["exe_status"].Value = " INACTIVE";
			}
		}

		/// <summary>
		/// Append order sets column order. sche_seq (style 11) is appended right after the
		/// next-schedule date, so it shows sixth even though it is numbered last.
		/// </summary>
		public override void initializeUI() {
			this.gridData._appendColumnStyle(this.uiGridColumnStyle1);
			this.gridData._appendColumnStyle(this.uiGridColumnStyle2);
			this.gridData._appendColumnStyle(this.uiGridColumnStyle3);
			this.gridData._appendColumnStyle(this.uiGridColumnStyle4);
			this.gridData._appendColumnStyle(this.uiGridColumnStyle5);						
			this.gridData._appendColumnStyle(this.uiGridColumnStyle11);
			this.gridData._appendColumnStyle(this.uiGridColumnStyle6);
			this.gridData._appendColumnStyle(this.uiGridColumnStyle7);
			this.gridData._appendColumnStyle(this.uiGridColumnStyle8);			
			this.gridData._appendColumnStyle(this.uiGridColumnStyle9);
			this.gridData._appendColumnStyle(this.uiGridColumnStyle10);

			this.refreshGrid();
		}

		#region Component Designer generated code
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing) {
			if (disposing) {
				if(this.components != null) {
					this.components.Dispose();
				}
			}
			base.Dispose(disposing);
		}						

		private UIControlFormView getControlFormView( string a_func_code ) {
			return null;
		}

		private void debugOut( object a_msg, params object[] a_param ) {
			Console.WriteLine( String.Format( a_msg.ToString(), a_param ));
		}

		private void taskRefresh_ActionPerformed(object sender, EventArgs e) {	//--
			this.refreshGrid();
		}

		private void taskRunAdhoc_ActionPerformed(object sender, EventArgs e) {
			UIViewReportScheduleDetail l_form = (UIViewReportScheduleDetail)UIFormFactory.instantiateForm( "appform.ViewReportScheduleDetail" );
			// A null prog_name value throws here, before the form opens.
			l_form.dataLabel1.Text = this.gridData._getCurrentRow().Cells["prog_name"].Value.ToString();

			int       l_row_index = this.gridData._getCurrentRowIndex();
			// The column passed to open is 0 when the first grid column is keyed charSelect, and 1
			// otherwise.
			int       l_column    = this.gridData.Columns[0].Key.Equals("charSelect") ? 0 : 1;
			this.open( l_form, UIViewController.VIEW_POSITION_TAB_PARENT, l_row_index, l_column );
		}

		protected virtual void doAfterApprove( IList a_rows ) {//--
			// Each item must be a ScheduleData. Only rows whose exe_status equals INK or ACT are
			// passed to runSchedule, and the others are skipped.
			for (int i=0;i<a_rows.Count;i++) {
				ScheduleData l_row = (ScheduleData)a_rows[i];
				if (l_row.exe_status.Equals(ScheduleData.INK) || l_row.exe_status.Equals(ScheduleData.ACT)) {
					this.runSchedule(l_row);
				}
			}

			// The data set is cleared and refilled from current parameters, and the grid read
			// again, so it shows statuses after the runs.
			this.dataSet.Clear();
			ProcessParameter      l_param  = (ProcessParameter)UIDataFactory.getParameter();
			// The form's current values are copied into the parameter, so the reload uses the same
			// criteria under FormParam.ACF_P.
			this.copyTo( l_param );
			UIDataFactory.getDataModule().prepareDataSetData( l_param, this.dataSet, FormParam.ACF_P );
			this.refreshGrid();
		}

		#endregion
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UIViewReportSchedule));
			Janus.Windows.GridEX.GridEXFormatStyle appearance1 = new Janus.Windows.GridEX.GridEXFormatStyle();
			this.tableSchedule = new System.Data.DataTable();
			this.dataColumn13 = new System.Data.DataColumn();
			this.dataColumn1 = new System.Data.DataColumn();
			this.dataColumn2 = new System.Data.DataColumn();
			this.dataColumn3 = new System.Data.DataColumn();
			this.dataColumn4 = new System.Data.DataColumn();
			this.dataColumn5 = new System.Data.DataColumn();
			this.dataColumn6 = new System.Data.DataColumn();
			this.dataColumn7 = new System.Data.DataColumn();
			this.dataColumn8 = new System.Data.DataColumn();
			this.dataColumn9 = new System.Data.DataColumn();
			this.dataColumn10 = new System.Data.DataColumn();
			this.dataColumn11 = new System.Data.DataColumn();
			this.dataColumn12 = new System.Data.DataColumn();
			this.dataSet = new System.Data.DataSet();
			this.gridData = new lib.ui.control.UIGrid();
			this.taskRefresh = new lib.ui.form.UITaskAction();
			this.taskDummy1 = new lib.ui.form.UITaskAction();
			this.taskRunAdhoc = new lib.ui.form.UITaskAction();
			this.uiGridColumnStyle1 = new lib.ui.control.UIGridColumnStyle();
			this.uiGridColumnStyle2 = new lib.ui.control.UIGridColumnStyle();
			this.uiGridColumnStyle3 = new lib.ui.control.UIGridColumnStyle();
			this.uiGridColumnStyle4 = new lib.ui.control.UIGridColumnStyle();
			this.uiGridColumnStyle5 = new lib.ui.control.UIGridColumnStyle();
			this.uiGridColumnStyle6 = new lib.ui.control.UIGridColumnStyle();
			this.uiGridColumnStyle7 = new lib.ui.control.UIGridColumnStyle();
			this.uiGridColumnStyle8 = new lib.ui.control.UIGridColumnStyle();
			this.uiGridColumnStyle9 = new lib.ui.control.UIGridColumnStyle();
			this.uiGridColumnStyle10 = new lib.ui.control.UIGridColumnStyle();
			this.uiGridColumnStyle11 = new lib.ui.control.UIGridColumnStyle();
			((System.ComponentModel.ISupportInitialize)(this.tableSchedule)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dataSet)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridData)).BeginInit();
			this.SuspendLayout();
			// 
			// tableSchedule
			// 
			this.tableSchedule.Columns.AddRange(new System.Data.DataColumn[] {
            this.dataColumn13,
            this.dataColumn1,
            this.dataColumn2,
            this.dataColumn3,
            this.dataColumn4,
            this.dataColumn5,
            this.dataColumn6,
            this.dataColumn7,
            this.dataColumn8,
            this.dataColumn9,
            this.dataColumn10,
            this.dataColumn11,
            this.dataColumn12});
			this.tableSchedule.TableName = "active_schedule";
			// 
			// dataColumn13
			// 
			this.dataColumn13.ColumnName = "exe_status";
			// 
			// dataColumn1
			// 
			this.dataColumn1.ColumnName = "prog_name";
			// 
			// dataColumn2
			// 
			this.dataColumn2.ColumnName = "sche_seq";
			this.dataColumn2.DataType = typeof(long);
			// 
			// dataColumn3
			// 
			this.dataColumn3.ColumnName = "hske_next_schedule_dt";
			this.dataColumn3.DataType = typeof(System.DateTime);
			// 
			// dataColumn4
			// 
			this.dataColumn4.ColumnName = "sche_days_recur";
			// 
			// dataColumn5
			// 
			this.dataColumn5.ColumnName = "hske_max_retries";
			this.dataColumn5.DataType = typeof(int);
			// 
			// dataColumn6
			// 
			this.dataColumn6.ColumnName = "hske_retries";
			this.dataColumn6.DataType = typeof(int);
			// 
			// dataColumn7
			// 
			this.dataColumn7.ColumnName = "hske_last_runtime";
			this.dataColumn7.DataType = typeof(System.DateTime);
			// 
			// dataColumn8
			// 
			this.dataColumn8.ColumnName = "hske_last_execute_by";
			// 
			// dataColumn9
			// 
			this.dataColumn9.ColumnName = "hske_last_execute_status";
			// 
			// dataColumn10
			// 
			this.dataColumn10.ColumnName = "func_param";
			// 
			// dataColumn11
			// 
			this.dataColumn11.ColumnName = "sche_name";
			// 
			// dataColumn12
			// 
			this.dataColumn12.ColumnName = "sche_description";
			// 
			// dataSet
			// 
			this.dataSet.DataSetName = "ActiveSchedule";
			this.dataSet.Locale = new System.Globalization.CultureInfo("en-US");
			this.dataSet.Tables.AddRange(new System.Data.DataTable[] {
            this.tableSchedule});
			// 
			// gridData
			// 
			this.gridData.BackColor = System.Drawing.SystemColors.Window;
			this.gridData.DropDownCalendar.FirstMonth = new System.DateTime(2005, 10, 1, 0, 0, 0, 0);
			this.gridData.GroupByBoxVisible = false;
			this.gridData.Hierarchical = true;
			this.gridData.Location = new System.Drawing.Point(0, -2);
			this.gridData.Name = "gridData";
			this.gridData.Office2007ColorScheme = Janus.Windows.GridEX.Office2007ColorScheme.Black;
			appearance1.FontBold = Janus.Windows.GridEX.TriState.False;
			appearance1.TextColor = System.Drawing.SystemColors.ControlText;
			this.gridData.RootTable.DefaultAlpha = 25;
			this.gridData.RootTable.DefaultRowAppearance = appearance1;
			this.gridData.RootTable.InnerHeadersDefaultAlpha = 100;
			this.gridData.RootTable.OuterHeadersDefaultAlpha = 100;
			this.gridData.RootTable.RowHeaders = Janus.Windows.GridEX.InheritableBoolean.True;
			this.gridData.RootTable.RowHeaderWidth = 18;
			this.gridData.SettingsKey = "kendaraan";
			this.gridData.Size = new System.Drawing.Size(564, 416);
			this.gridData.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2003;
			this.gridData.FormattingRow += new Janus.Windows.GridEX.RowLoadEventHandler(this.gridData_FormattingRow);
			this.gridData.LoadingRow += new Janus.Windows.GridEX.RowLoadEventHandler(this.gridData_LoadingRow);
			// 
			// taskRefresh
			// 
			this.taskRefresh.Image = ((System.Drawing.Image)(resources.GetObject("taskRefresh.Image")));
			this.taskRefresh.Name = "Refresh";
			this.taskRefresh.Text = "Refresh";
			this.taskRefresh.ToolTipText = "Refresh";
			this.taskRefresh.ActionPerformed += new System.EventHandler(this.taskRefresh_ActionPerformed);
			// 
			// taskDummy1
			// 
			this.taskDummy1.Image = ((System.Drawing.Image)(resources.GetObject("taskDummy1.Image")));
			this.taskDummy1.Name = "AdHoc";
			this.taskDummy1.Text = "          ";
			// 
			// taskRunAdhoc
			// 
			this.taskRunAdhoc.Image = ((System.Drawing.Image)(resources.GetObject("taskRunAdhoc.Image")));
			this.taskRunAdhoc.Name = "Adhoc";
			this.taskRunAdhoc.Text = "Run Adhoc";
			this.taskRunAdhoc.ToolTipText = "Run Adhoc";
			this.taskRunAdhoc.ActionPerformed += new System.EventHandler(this.taskRunAdhoc_ActionPerformed);
			// 
			// uiGridColumnStyle1
			// 
			this.uiGridColumnStyle1.Column_Name = "";
			this.uiGridColumnStyle1.Column_Type = lib.ui.control.UIColumnType._NUMERIC;
			this.uiGridColumnStyle1.Column_Width = 32;
			this.uiGridColumnStyle1.Domain = "order.no";
			this.uiGridColumnStyle1.ProtectedColumn = false;
			this.uiGridColumnStyle1.Width = 15;
			// 
			// uiGridColumnStyle2
			// 
			this.uiGridColumnStyle2.Column_Name = "exe_status";
			this.uiGridColumnStyle2.Column_Type = lib.ui.control.UIColumnType.CHAR;
			this.uiGridColumnStyle2.Column_Width = 116;
			this.uiGridColumnStyle2.Domain = "";
			this.uiGridColumnStyle2.ProtectedColumn = false;
			this.uiGridColumnStyle2.Width = 130;
			// 
			// uiGridColumnStyle3
			// 
			this.uiGridColumnStyle3.Column_Name = "sche_name";
			this.uiGridColumnStyle3.Column_Type = lib.ui.control.UIColumnType.CHAR;
			this.uiGridColumnStyle3.Column_Width = 116;
			this.uiGridColumnStyle3.Domain = "";
			this.uiGridColumnStyle3.ProtectedColumn = false;
			this.uiGridColumnStyle3.Width = 130;
			// 
			// uiGridColumnStyle4
			// 
			this.uiGridColumnStyle4.Column_Name = "prog_name";
			this.uiGridColumnStyle4.Column_Type = lib.ui.control.UIColumnType.CHAR;
			this.uiGridColumnStyle4.Column_Width = 116;
			this.uiGridColumnStyle4.Domain = "";
			this.uiGridColumnStyle4.ProtectedColumn = false;
			this.uiGridColumnStyle4.Width = 130;
			// 
			// uiGridColumnStyle5
			// 
			this.uiGridColumnStyle5.Column_Name = "hske_next_schedule_dt";
			this.uiGridColumnStyle5.Column_Type = lib.ui.control.UIColumnType.DATE;
			this.uiGridColumnStyle5.Column_Width = 116;
			this.uiGridColumnStyle5.Domain = "";
			this.uiGridColumnStyle5.ProtectedColumn = false;
			this.uiGridColumnStyle5.Width = 130;
			// 
			// uiGridColumnStyle6
			// 
			this.uiGridColumnStyle6.Column_Name = "hske_last_runtime";
			this.uiGridColumnStyle6.Column_Type = lib.ui.control.UIColumnType.DATE;
			this.uiGridColumnStyle6.Column_Width = 116;
			this.uiGridColumnStyle6.Domain = "";
			this.uiGridColumnStyle6.ProtectedColumn = false;
			this.uiGridColumnStyle6.Width = 130;
			// 
			// uiGridColumnStyle7
			// 
			this.uiGridColumnStyle7.Column_Name = "hske_last_execute_by";
			this.uiGridColumnStyle7.Column_Type = lib.ui.control.UIColumnType.CHAR;
			this.uiGridColumnStyle7.Column_Width = 201;
			this.uiGridColumnStyle7.Domain = "user.id";
			this.uiGridColumnStyle7.ProtectedColumn = false;
			this.uiGridColumnStyle7.Width = 100;
			// 
			// uiGridColumnStyle8
			// 
			this.uiGridColumnStyle8.Column_Name = "hske_last_execute_status";
			this.uiGridColumnStyle8.Column_Type = lib.ui.control.UIColumnType.CHAR;
			this.uiGridColumnStyle8.Column_Width = 116;
			this.uiGridColumnStyle8.Domain = "";
			this.uiGridColumnStyle8.ProtectedColumn = false;
			this.uiGridColumnStyle8.Width = 200;
			// 
			// uiGridColumnStyle9
			// 
			this.uiGridColumnStyle9.Column_Name = "sche_days_recur";
			this.uiGridColumnStyle9.Column_Type = lib.ui.control.UIColumnType.CHAR;
			this.uiGridColumnStyle9.Column_Width = 116;
			this.uiGridColumnStyle9.Domain = "";
			this.uiGridColumnStyle9.ProtectedColumn = false;
			this.uiGridColumnStyle9.Width = 200;
			// 
			// uiGridColumnStyle10
			// 
			this.uiGridColumnStyle10.Column_Name = "func_param";
			this.uiGridColumnStyle10.Column_Type = lib.ui.control.UIColumnType.CHAR;
			this.uiGridColumnStyle10.Column_Width = 164;
			this.uiGridColumnStyle10.Domain = "";
			this.uiGridColumnStyle10.ProtectedColumn = false;
			this.uiGridColumnStyle10.Width = 300;
			// 
			// uiGridColumnStyle11
			// 
			this.uiGridColumnStyle11.Column_Name = "sche_seq";
			this.uiGridColumnStyle11.Column_Type = lib.ui.control.UIColumnType.LONG;
			this.uiGridColumnStyle11.Column_Width = 67;
			this.uiGridColumnStyle11.Domain = "id";
			this.uiGridColumnStyle11.ProtectedColumn = false;
			this.uiGridColumnStyle11.Width = 80;
			// 
			// UIViewReportSchedule
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 15);
			this.ClientSize = new System.Drawing.Size(566, 414);
			this.Controls.Add(this.gridData);
			this.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(1)));
			this.Name = "UIViewReportSchedule";
			((System.ComponentModel.ISupportInitialize)(this.tableSchedule)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dataSet)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridData)).EndInit();
			this.ResumeLayout(false);

		}
	}
}
