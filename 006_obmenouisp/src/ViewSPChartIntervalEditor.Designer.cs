using lib.ui.control;

namespace obmeno.ui.sp
{
	partial class ViewSPChartIntervalEditor
	{
		private System.ComponentModel.IContainer components = null;
		private UIGroupBox gbBS;
		private UIRadioButton rbMinute;
		private UIRadioButton rbSec;
		private UILabel lblTriggerPrice;
		private UILabel uiLabel1;
		private System.Windows.Forms.NumericUpDown txtInterval;
		private UIButton btnCancel;
		private UIButton btnOk;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		private void InitializeComponent()
		{
			this.gbBS = new UIGroupBox();
			this.rbMinute = new UIRadioButton();
			this.rbSec = new UIRadioButton();
			this.lblTriggerPrice = new UILabel();
			this.uiLabel1 = new UILabel();
			this.txtInterval = new System.Windows.Forms.NumericUpDown();
			this.btnCancel = new UIButton();
			this.btnOk = new UIButton();
			((System.ComponentModel.ISupportInitialize)(this.txtInterval)).BeginInit();
			this.gbBS.SuspendLayout();
			this.SuspendLayout();

			this.gbBS.Controls.Add(this.rbMinute);
			this.gbBS.Controls.Add(this.rbSec);
			this.gbBS.Controls.Add(this.lblTriggerPrice);
			this.gbBS.Controls.Add(this.uiLabel1);
			this.gbBS.Controls.Add(this.txtInterval);

			this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);

			this.Controls.Add(this.gbBS);
			this.Controls.Add(this.btnOk);
			this.Controls.Add(this.btnCancel);
			((System.ComponentModel.ISupportInitialize)(this.txtInterval)).EndInit();
			this.gbBS.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
