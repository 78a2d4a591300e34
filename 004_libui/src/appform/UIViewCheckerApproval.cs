/*
 * Declares a function form view with a grid, a checker data table, six data column fields, task
 * actions for refresh, approve, reject and report, three further task actions, and a Windows Forms
 * timer. The approve, reject, after-approve and grid refresh members are protected virtual, so a
 * derived view can supply their behavior while the private handlers stay fixed. Every shown method
 * body is empty except getControlFormView, which returns null.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using System.ComponentModel;

namespace lib.ui.appform
{
	public class UIViewCheckerApproval : lib.ui.form.UIFunctionFormView
	{
		private System.Collections.IDictionary funcClass;
		private System.ComponentModel.IContainer components;
		protected lib.ui.control.UIGrid gridData;
		protected System.Data.DataTable tableChecker;
		private System.Data.DataColumn dataColumn1;
		private System.Data.DataColumn dataColumn2;
		private System.Data.DataColumn dataColumn3;
		private System.Data.DataColumn dataColumn4;
		private System.Data.DataColumn dataColumn5;
		private lib.ui.control.UIGridColumnStyle gsAction;
		private lib.ui.control.UIGridColumnStyle gsFuncCode;
		private lib.ui.control.UIGridColumnStyle gsControlKeyValue;
		private lib.ui.control.UIGridColumnStyle gsCreateUser;
		private lib.ui.control.UIGridColumnStyle gsCreateTime;
		private System.Data.DataColumn dataColumn6;
		private lib.ui.control.UIGridColumnStyle gsRemark;
		private lib.ui.form.UITaskAction taskRefresh;
		private lib.ui.form.UITaskAction taskApprove;
		private lib.ui.form.UITaskAction taskReject;
		private lib.ui.form.UITaskAction taskReport;

		private lib.ui.form.UITaskAction taskDummy1;
		private lib.ui.form.UITaskAction taskDummy2;
		private lib.ui.form.UITaskAction taskDummy3;

		/// <summary>
		/// System.Windows.Forms.Timer raises Tick on the UI thread, so timer1_Tick may touch
		/// gridData and the tables without marshaling calls.
		/// </summary>
		private System.Windows.Forms.Timer timer1;
		private System.Data.DataSet dataSet;

		protected virtual void refreshGrid()
		{

		}

		private void gridData_FormattingRow(object sender,Janus.Windows.GridEX.RowLoadEventArgs e)
		{
		}

		private void gridData_LoadingRow(object sender,Janus.Windows.GridEX.RowLoadEventArgs e)
		{
		}

		public override void initializeUI()
		{
		}

		protected override void Dispose( bool disposing )
		{
		}
		private void gridData_RowClick(object sender,System.Windows.Forms.MouseEventArgs e)
		{
		}
		/// <summary>
		/// Returns null for any a_func_code, so a caller must check the result before using it as a
		/// view.
		/// </summary>
		private UIControlFormView getControlFormView(string a_func_code)
		{
			return null;
		}
		private void gsAction_LinkClicked(object sender, lib.ui.events.UIGridCellEventArgs e)
		{
		}
		
		/// <summary>
		/// Because a_param is a params array, callers may pass only a message, in which case
		/// a_param is an empty array, not null.
		/// </summary>
		private void debugOut(object a_msg, params object[] a_param)
		{
		}
		
		private void taskRefresh_ActionPerformed(object sender, System.EventArgs e)
		{
		}

		protected virtual void taskApprove_ActionPerformed(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// Protected virtual hook that receives the rows as a non-generic IList; a derived view
		/// overrides it to add its own handling.
		/// </summary>
		protected virtual void doAfterApprove(System.Collections.IList a_rows)
		{
		}

		private void showAuditReport()
		{
		}
		
		protected virtual void taskReject_ActionPerformed(object sender, System.EventArgs e)
		{
		}
		private void taskReport_ActionPerformed(object sender, System.EventArgs e)
		{
		}

		private void timer1_Tick(object sender, System.EventArgs e)
		{
		}

		private void InitializeComponent()
		{
		}

		public UIViewCheckerApproval()
		{
		}
	}
}
