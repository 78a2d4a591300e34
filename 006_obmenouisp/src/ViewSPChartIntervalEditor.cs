/*
 * Edits a chart interval in seconds as a count from 1 to 500 in either minutes or seconds. The
 * interval_in_sec setter shows multiples of 60 as minutes, so 300 gives 5 minutes and 90 gives 90
 * seconds.
 */
using System;
using System.ComponentModel;
using lib.ui.control;
using lib.ui;
using System.Windows.Forms;

namespace obmeno.ui.sp
{
	public partial class ViewSPChartIntervalEditor : UIView
	{
		#region Component Designer generated code

		public ViewSPChartIntervalEditor()
		{
			this.InitializeComponent();

			txtInterval.Minimum = 1;
			txtInterval.Maximum = 500;
		}

		/// <summary>
		/// OK reads the interval and sets it back, so 120 entered as seconds is shown again as 2
		/// minutes.
		/// </summary>
		private void btnOk_Click(object sender, EventArgs e)
		{

			if (rbMinute.Checked) interval_in_sec = (int)txtInterval.Value * 60;
			else interval_in_sec = (int)txtInterval.Value;

            ((Form)this.Parent.TopLevelControl).Close();
		}

		private void btnCancel_Click(object sender, EventArgs e)
		{
			((Form)this.Parent.TopLevelControl).Close();
		}

		public int interval_in_sec
		{
			set {
				if (value % 60 == 0)
				{
					rbMinute.Checked = true;
					txtInterval.Value = value / 60;
				}
				else
				{
					rbSec.Checked = true;
					txtInterval.Value = value;
				}
			}
			get {
				if (rbMinute.Checked) return ((int)txtInterval.Value) * 60;
				return (int)txtInterval.Value;
			}
		}
		#endregion
	}
}
