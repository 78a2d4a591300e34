using lib.ui.control;

namespace obmeno.ui.sp
{
	partial class ViewSPChartIndicatorParamEditor
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private UIPanel panelFooter;
		private UIPanel panelGrid;
		private UIButton uiButton1;
		private UIButton btnOK;
		private UITableLayoutPanel tableLayoutPanel;
		private UIPanel panelHeader;
		private UIWinCombo comboPanel;
		private UILabel uiLabel3;
		private UITabControl tabControl1;
		private System.Windows.Forms.TabPage pageParam;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
			this.panelFooter = new UIPanel();
			this.panelGrid = new UIPanel();
			this.uiButton1 = new UIButton();
			this.btnOK = new UIButton();
			this.tableLayoutPanel = new UITableLayoutPanel();
			this.panelHeader = new UIPanel();
			this.comboPanel = new UIWinCombo();
			this.uiLabel3 = new UILabel();
			this.tabControl1 = new UITabControl();
			this.pageParam = new System.Windows.Forms.TabPage();
			this.SuspendLayout();

			this.panelHeader.Controls.Add(this.uiLabel3);
			this.panelHeader.Controls.Add(this.comboPanel);

			this.panelGrid.Controls.Add(this.tableLayoutPanel);
			this.pageParam.Controls.Add(this.panelGrid);
			this.tabControl1.Controls.Add(this.pageParam);

			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			this.uiButton1.Click += new System.EventHandler(this.uiButton1_Click);
			this.panelFooter.Controls.Add(this.btnOK);
			this.panelFooter.Controls.Add(this.uiButton1);

			this.Controls.Add(this.tabControl1);
			this.Controls.Add(this.panelHeader);
			this.Controls.Add(this.panelFooter);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
