/*
 * Edits one report job item: the report is picked from a combo, with its code and name, parameter
 * prompts, an export option, an auto-date-params flag and an advanced AE option stored as Base64
 * JSON. initializeUI fills the report and export combos through ApiT.select and hides controls
 * according to lib.core.LoadOpt flags. The data-set handlers then keep the controls in step with
 * the first row of datasetControl's current table. Opening a record reads USE_AUTO_DATE_PARAMS and
 * ADV_AE_OPTIONS into controls and re-queries the item, clearing and reloading when nothing comes
 * back. Clearing resets those controls, and before a commit a newly added row may be passed to a
 * stored procedure.
 */
using lib.ui.control;
using System;
using System.ComponentModel;
using System.Data;
using System.Data.OleDb;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

using lib.data;
using lib.info;
using lib.ui.form;
using lib.ui.collection;
using lib.client;


namespace lib.ui.appform {
	#region UIViewReportJobItem
	/// <summary>
	/// Builds on UIControlFormView, whose datasetControl supplies the current table, base data set
	/// and edit mode that every handler below reads.
	/// </summary>
	public class UIViewReportJobItem : UIControlFormView {
		private lib.ui.control.UILabel uiLabel2;
		private lib.ui.control.UILabel uiLabel1;
		private lib.ui.control.UITextBox txtName;
		private lib.ui.control.UITextBox txtCode;
        /// <summary>
        /// Passed to lib.util.Util.nextPK in initializeUI to propose the next SITE_CODE for
        /// txtCode.
        /// </summary>
        private System.Data.DataTable tableItem;
        private lib.ui.control.UILabel uiLabel3;
		private lib.ui.control.UIButton btnReportParam;
        private UICheckBox uiCheckBox1;
        private UICheckBox uiCheckBox2;
        private UITextBox uiTextBox1;
        private UICombo uiCombo2;
        private UILabel uiLabel4;
        private UICombo txtReport;
        private UILabel uiLabel5;
        /// <summary>
        /// Bound to this view in InitializeComponent and registered with datasetControl in the
        /// constructor.
        /// </summary>
        private ControlComponent controlComponent1;
        private UITextBox uiTextBox2;
        private UILabel uiLabel6;
        private UIButton btnSetAutoDateParams;
        private UICheckBox chkUseAutoDateParams;
        private UICombo cbAdvAeOptions;
        private UILabel lblAdvAeOptions;
        private IContainer components;

		#region Constructor
		public UIViewReportJobItem()
			: base()
		{

			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

            // Must come after InitializeComponent, because controlComponent1 is only created
            // there.
            this.controlComponent1.registerEvent(this.datasetControl);
        }
		#endregion

		#region Dispose
		protected override void Dispose( bool disposing ) {
			if( disposing ) {
				if(components != null) {
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion

		#region Component Designer generated code

		private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UIViewReportJobItem));
            this.components = new System.ComponentModel.Container();
            this.uiLabel2 = new UILabel();
            this.uiLabel1 = new UILabel();
            this.txtName = new UITextBox();
            this.txtCode = new UITextBox();
            this.uiLabel3 = new UILabel();
            this.btnReportParam = new UIButton();
            this.uiCheckBox1 = new UICheckBox();
            this.uiCheckBox2 = new UICheckBox();
            this.uiTextBox1 = new UITextBox();
            this.uiCombo2 = new UICombo();
            this.uiLabel4 = new UILabel();
            this.txtReport = new UICombo();
            this.uiLabel5 = new UILabel();
            this.controlComponent1 = new ControlComponent(this.components);
            this.uiTextBox2 = new UITextBox();
            this.uiLabel6 = new UILabel();
            this.btnSetAutoDateParams = new UIButton();
            this.chkUseAutoDateParams = new UICheckBox();
            this.cbAdvAeOptions = new UICombo();
            this.lblAdvAeOptions = new UILabel();
            this.SuspendLayout();
            // 
            // uiLabel2
            // 
            this.uiLabel2.LabelStyle = lib.ui.control.LabelStyle.Normal;
            this.uiLabel2.Location = new System.Drawing.Point(40, 56);
            this.uiLabel2.Name = "uiLabel2";
            this.uiLabel2.Size = new System.Drawing.Size(120, 16);
            this.uiLabel2.Text = "Name";
            this.uiLabel2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // uiLabel1
            // 
            this.uiLabel1.LabelStyle = lib.ui.control.LabelStyle.Normal;
            this.uiLabel1.Location = new System.Drawing.Point(40, 32);
            this.uiLabel1.Name = "uiLabel1";
            this.uiLabel1.Size = new System.Drawing.Size(120, 16);
            this.uiLabel1.Text = "Code";
            this.uiLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtName
            // 
            this.txtName.Dock = System.Windows.Forms.DockStyle.None;
            this.txtName.Location = new System.Drawing.Point(168, 56);
            this.txtName.MaximumSize = new System.Drawing.Size(0, 20);
            this.txtName.MinimumSize = new System.Drawing.Size(0, 20);
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(408, 20);
            this.txtName.TextChangeEvent = false;
            this.txtName.TextLength = 1000;
            this.txtName.TooltipText = null;
            this.txtName.ValidateRules = "";
            // 
            // txtCode
            // 
            this.txtCode.Location = new System.Drawing.Point(168, 32);
            this.txtCode.MaximumSize = new System.Drawing.Size(0, 20);
            this.txtCode.MinimumSize = new System.Drawing.Size(0, 20);
            this.txtCode.Name = "txtCode";
            this.txtCode.Size = new System.Drawing.Size(160, 20);
            this.txtCode.TextChangeEvent = false;
            this.txtCode.TextLength = 18;
            this.txtCode.TooltipText = null;
            this.txtCode.ValidateRules = "";
            // 
            // uiLabel3
            // 
            this.uiLabel3.LabelStyle = lib.ui.control.LabelStyle.Normal;
            this.uiLabel3.Location = new System.Drawing.Point(40, 80);
            this.uiLabel3.Name = "uiLabel3";
            this.uiLabel3.Size = new System.Drawing.Size(120, 20);
            this.uiLabel3.TabIndex = 36;
            this.uiLabel3.Text = "Parameter xml";
            this.uiLabel3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnReportParam
            // 
            this.btnReportParam.Image = ((System.Drawing.Image)(IMAGE.Util(ICON.FOLD_OPEN16)));
            this.btnReportParam.Location = new System.Drawing.Point(168, 80);
            this.btnReportParam.MaximumSize = new System.Drawing.Size(0, 20);
            this.btnReportParam.MinimumSize = new System.Drawing.Size(0, 20);
            this.btnReportParam.Name = "btnReportParam";
            this.btnReportParam.Size = new System.Drawing.Size(72, 20);
            this.btnReportParam.TabIndex = 37;
            this.btnReportParam.Text = "Set Prompt";
            this.btnReportParam.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnReportParam.UseVisualStyleBackColor = true;
            this.btnReportParam.Click += new System.EventHandler(this.btnReportParam_Click);
            // 
            // uiCheckBox1
            // 
            this.uiCheckBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            this.uiCheckBox1.Checked = true;
            this.uiCheckBox1.CheckState = System.Windows.Forms.CheckState.Checked;
            this.uiCheckBox1.Location = new System.Drawing.Point(168, 232);
            this.uiCheckBox1.Name = "uiCheckBox1";
            this.uiCheckBox1.Size = new System.Drawing.Size(104, 24);
            this.uiCheckBox1.TabIndex = 44;
            this.uiCheckBox1.Text = "Show parameter";
            // 
            // uiCheckBox2
            // 
            this.uiCheckBox2.Location = new System.Drawing.Point(168, 256);
            this.uiCheckBox2.Name = "uiCheckBox2";
            this.uiCheckBox2.Size = new System.Drawing.Size(88, 16);
            this.uiCheckBox2.TabIndex = 45;
            this.uiCheckBox2.Text = "Is Enabled";
            this.uiCheckBox2.TextImagePosition = lib.ui.control.TextImagePosition.Back;
            // 
            // uiTextBox1
            // 
            this.uiTextBox1.BackColor = System.Drawing.SystemColors.Info;
            this.uiTextBox1.Location = new System.Drawing.Point(168, 120);
            this.uiTextBox1.Multiline = true;
            this.uiTextBox1.Name = "uiTextBox1";
            this.uiTextBox1.ReadOnly = true;
            this.uiTextBox1.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.uiTextBox1.Size = new System.Drawing.Size(408, 64);
            this.uiTextBox1.TabIndex = 48;
            // 
            // uiCombo2
            // 
            this.uiCombo2.DataMember = null;
            this.uiCombo2.DataSource = null;
            this.uiCombo2.DisplayMember = null;
            this.uiCombo2.Location = new System.Drawing.Point(168, 191);
            this.uiCombo2.MaximumSize = new System.Drawing.Size(264, 20);
            this.uiCombo2.MinimumSize = new System.Drawing.Size(0, 20);
            this.uiCombo2.Name = "uiCombo2";
            this.uiCombo2.Size = new System.Drawing.Size(160, 20);
            this.uiCombo2.TabIndex = 50;
            this.uiCombo2.ValueMember = null;
            // 
            // uiLabel4
            // 
            this.uiLabel4.LabelStyle = lib.ui.control.LabelStyle.Normal;
            this.uiLabel4.Location = new System.Drawing.Point(40, 192);
            this.uiLabel4.MaximumSize = new System.Drawing.Size(264, 20);
            this.uiLabel4.MinimumSize = new System.Drawing.Size(264, 20);
            this.uiLabel4.Name = "uiLabel4";
            this.uiLabel4.Size = new System.Drawing.Size(120, 16);
            this.uiLabel4.TabIndex = 49;
            this.uiLabel4.Text = "Export Option";
            this.uiLabel4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtReport
            // 
            this.txtReport.DataMember = null;
            this.txtReport.DataSource = null;
            this.txtReport.DisplayMember = null;
            this.txtReport.Location = new System.Drawing.Point(168, 8);
            this.txtReport.MaximumSize = new System.Drawing.Size(0, 20);
            this.txtReport.MinimumSize = new System.Drawing.Size(0, 20);
            this.txtReport.Name = "txtReport";
            this.txtReport.Size = new System.Drawing.Size(160, 20);
            this.txtReport.TabIndex = 58;
            this.txtReport.ValueMember = null;
            // 
            // uiLabel5
            // 
            this.uiLabel5.LabelStyle = lib.ui.control.LabelStyle.Normal;
            this.uiLabel5.Location = new System.Drawing.Point(40, 9);
            this.uiLabel5.Name = "uiLabel5";
            this.uiLabel5.Size = new System.Drawing.Size(120, 16);
            this.uiLabel5.TabIndex = 57;
            this.uiLabel5.Text = "Report";
            this.uiLabel5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // controlComponent1
            // 
            this.controlComponent1.Control = this;
            // 
            // uiTextBox2
            // 
            this.uiTextBox2.BackColor = System.Drawing.SystemColors.Info;
            this.uiTextBox2.Location = new System.Drawing.Point(168, 104);
            this.uiTextBox2.Multiline = true;
            this.uiTextBox2.Name = "uiTextBox2";
            this.uiTextBox2.ReadOnly = true;
            this.uiTextBox2.Size = new System.Drawing.Size(408, 16);
            this.uiTextBox2.TabIndex = 60;
            // 
            // uiLabel6
            // 
            this.uiLabel6.LabelStyle = lib.ui.control.LabelStyle.Normal;
            this.uiLabel6.Location = new System.Drawing.Point(40, 104);
            this.uiLabel6.MaximumSize = new System.Drawing.Size(264, 20);
            this.uiLabel6.MinimumSize = new System.Drawing.Size(264, 20);
            this.uiLabel6.Name = "uiLabel6";
            this.uiLabel6.Size = new System.Drawing.Size(120, 16);
            this.uiLabel6.TabIndex = 59;
            this.uiLabel6.Text = "Updated Xml";
            this.uiLabel6.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnSetAutoDateParams
            // 
            this.btnSetAutoDateParams.Image = ((System.Drawing.Image)(resources.GetObject("btnSetAutoDateParams.Image")));
            this.btnSetAutoDateParams.Location = new System.Drawing.Point(264, 80);
            this.btnSetAutoDateParams.MaximumSize = new System.Drawing.Size(0, 20);
            this.btnSetAutoDateParams.MinimumSize = new System.Drawing.Size(0, 20);
            this.btnSetAutoDateParams.Name = "btnSetAutoDateParams";
            this.btnSetAutoDateParams.Size = new System.Drawing.Size(136, 20);
            this.btnSetAutoDateParams.TabIndex = 61;
            this.btnSetAutoDateParams.Text = "Set Auto Date Params";
            this.btnSetAutoDateParams.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnSetAutoDateParams.UseVisualStyleBackColor = true;
            this.btnSetAutoDateParams.Click += new System.EventHandler(this.btnSetOverrideParams_Click);
            // 
            // chkUseAutoDateParams
            // 
            this.chkUseAutoDateParams.Location = new System.Drawing.Point(168, 80);
            this.chkUseAutoDateParams.Name = "chkUseAutoDateParams";
            this.chkUseAutoDateParams.Size = new System.Drawing.Size(88, 20);
            this.chkUseAutoDateParams.TabIndex = 62;
            this.chkUseAutoDateParams.Text = "Auto Params";
            this.chkUseAutoDateParams.TextImagePosition = lib.ui.control.TextImagePosition.Back;
            // 
            // cbAdvAeOptions
            // 
            this.cbAdvAeOptions.ClientSql = null;
            this.cbAdvAeOptions.DataMember = null;
            this.cbAdvAeOptions.DataSource = null;
            this.cbAdvAeOptions.DisplayMember = null;
            this.cbAdvAeOptions.DropDownHeight = 200;
            this.cbAdvAeOptions.DropDownWidth = 160;
            this.cbAdvAeOptions.IndexValue = null;
            this.cbAdvAeOptions.IntegralHeight = false;
            this.cbAdvAeOptions.Location = new System.Drawing.Point(168, 168);
            this.cbAdvAeOptions.MaximumSize = new System.Drawing.Size(0, 20);
            this.cbAdvAeOptions.MinimumSize = new System.Drawing.Size(0, 20);
            this.cbAdvAeOptions.MRUMaxItem = 200;
            this.cbAdvAeOptions.MRUModel = lib.ui.control.UICombo.MRUTYPE.NO_USE;
            this.cbAdvAeOptions.Name = "cbAdvAeOptions";
            this.cbAdvAeOptions.ResizeMode = lib.ui.control.ComboResizeMode.CommonAdjustable;
            this.cbAdvAeOptions.SkipValueCodes = null;
            this.cbAdvAeOptions.Size = new System.Drawing.Size(160, 20);
            this.cbAdvAeOptions.SupportCustomInput = false;
            this.cbAdvAeOptions.TabIndex = 64;
            this.cbAdvAeOptions.TriggerDataChangeEvent = false;
            this.cbAdvAeOptions.ValueMember = null;
            this.cbAdvAeOptions.ValueChanged += new System.EventHandler(this.cbAdvAeOptions_ValueChanged);
            // 
            // lblAdvAeOptions
            // 
            this.lblAdvAeOptions.LabelStyle = lib.ui.control.LabelStyle.Normal;
            this.lblAdvAeOptions.Location = new System.Drawing.Point(40, 168);
            this.lblAdvAeOptions.MaximumSize = new System.Drawing.Size(264, 20);
            this.lblAdvAeOptions.MinimumSize = new System.Drawing.Size(264, 20);
            this.lblAdvAeOptions.Name = "lblAdvAeOptions";
            this.lblAdvAeOptions.Size = new System.Drawing.Size(120, 16);
            this.lblAdvAeOptions.TabIndex = 63;
            this.lblAdvAeOptions.Text = "Adv AE Options";
            this.lblAdvAeOptions.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // UIViewReportJobItem
            // 
            this.Controls.Add(this.txtReport);
            this.Controls.Add(this.uiLabel5);
            this.Controls.Add(this.uiLabel4);
            this.Controls.Add(this.uiCombo2);
            this.Controls.Add(this.uiTextBox1);
            this.Controls.Add(this.uiCheckBox2);
            this.Controls.Add(this.btnReportParam);
            this.Controls.Add(this.uiLabel3);
            this.Controls.Add(this.uiCheckBox1);
            this.Controls.Add(this.txtName);
            this.Controls.Add(this.uiLabel1);
            this.Controls.Add(this.txtCode);
            this.Controls.Add(this.uiLabel2);
            this.Controls.Add(this.uiTextBox2);
            this.Controls.Add(this.uiLabel6);
            this.Controls.Add(this.btnSetAutoDateParams);
            this.Controls.Add(this.chkUseAutoDateParams);
            this.Controls.Add(this.cbAdvAeOptions);
            this.Controls.Add(this.lblAdvAeOptions);
            this.Name = "UIViewReportJobItem";
            this.ResumeLayout(false);

        }
		#endregion

		#region Support Function
		[ModuleAuth(ModuleAuth.Code.NONE)]
		private void debugOut(object a_msg, params object[] a_param) {
			lib.util.Logger.logInfo(a_msg, a_param);
		}

		/// <summary>
		/// Opens the inherited parameter prompt editor in EditMode.WIDE.
		/// </summary>
		private void btnReportParam_Click(object sender, EventArgs e) {
			this.setReportParam(EditMode.WIDE);
		}

        #endregion <Support Function>

        #region Override Function
        public override void initializeUI()
		{
			base.initializeUI();

			this.txtCode.Text = lib.util.Util.nextPK(this.tableItem, "SITE_CODE");
			this.txtCode.Focus();

            try {
                DataTable l_table = null;

                // The report combo takes ReportCode as its value and shows ReportName; the export
                // combo below uses ExportOption and Description the same way.
                l_table = lib.client.ApiT.select(Config.CS_SITE0_MST_REPORT, "", "", "", "", "");
                this.txtReport.setDataSource(l_table, "ReportCode");
                this.txtReport.getComboBox().DisplayMember = "ReportName";

                l_table = ApiT.select(Config.CS_SITE0_MST_EXPORT, "", "", "", "", "");
                this.uiCombo2.setDataSource(l_table, "ExportOption");
                this.uiCombo2.getComboBox().DisplayMember = "Description";
            }
            catch (Exception ex) {
                // A failure in either select is only logged, so a combo may stay empty while the
                // visibility rules below still run.
                lib.util.Logger.logError("UIViewReportJobItem.initializeUI: ", ex.Message);
            }

            // With automatic parameters, every manual parameter control is hidden;
            // datasetControl_DataSetOpenAfter applies the same two option checks again after a
            // successful open.
            if (lib.core.LoadOpt.reportParamAuto) {
                this.btnReportParam.Visible = false;
                this.uiTextBox1.Visible = false;

                this.chkUseAutoDateParams.Visible = false;
                this.btnSetAutoDateParams.Visible = false;
                this.uiTextBox2.Visible = false;
            }

            if (!lib.core.LoadOpt.showReportParamAdvAeOptionSelect) {
                this.lblAdvAeOptions.Visible = false;
                this.cbAdvAeOptions.Visible = false;
            }
        }

        /// <summary>
        /// Resets the auto-date and advanced option controls whenever the data set is cleared, so
        /// values from the previous record don't linger.
        /// </summary>
        private void datasetControl_DataSetClearAfter(object sender, UIDataSetControlDataSetEventArgs e)
        {
            this.chkUseAutoDateParams.Checked = false;
            this.btnSetAutoDateParams.Enabled = false;

            this.cbAdvAeOptions.ClientSql = null;
            this.cbAdvAeOptions.DataSource = null;
        }

        private void datasetControl_DataSetOpenAfter(object sender, UIDataSetControlDataSetEventArgs e)
        {
            // In QUERY mode only the auto-date controls are reset, and nothing is read from the
            // row.
            if(this.datasetControl.getModifyingMode() == lib.ui.form.EditMode.QUERY)
            {
                this.chkUseAutoDateParams.Checked = false;
                this.btnSetAutoDateParams.Enabled = false;

                return;
            }

            // Reads row 0, so the current table must hold at least one row; Equals on the boxed
            // field matches only the string "1", so a numeric 1 reads as unchecked, and the button
            // is enabled only when the box is checked.
            this.chkUseAutoDateParams.Checked = this.datasetControl.getCurrentTable().Rows[0]["USE_AUTO_DATE_PARAMS"].Equals("1");
            this.btnSetAutoDateParams.Enabled = this.chkUseAutoDateParams.Checked;

            string l_adv_ae_options = this.datasetControl.getCurrentTable().Rows[0]["ADV_AE_OPTIONS"].ToString();
            // A DBNull or empty value decodes to an empty string, while text that isn't valid
            // Base64 throws FormatException here, before the option check below.
            string l_adv_ae_options_json = Encoding.UTF8.GetString(Convert.FromBase64String(l_adv_ae_options));

            if (lib.core.LoadOpt.showReportParamAdvAeOptionSelect && !string.IsNullOrWhiteSpace(l_adv_ae_options))
            {

                // The decoded JSON is passed as @INPUT to SITE0_CFG.GetAdvAeKeyValues to load the
                // combo's choices.
                this.cbAdvAeOptions.ClientSql = "SITE0_CFG.GetAdvAeKeyValues";

                ParameterRow l_param = new ParameterRow();
                l_param.addParameter("@INPUT", l_adv_ae_options_json);

                this.cbAdvAeOptions.RetrieveData(l_param);
            }
            else
            {
                this.cbAdvAeOptions.ClientSql = null;
                this.cbAdvAeOptions.DataSource = null;
            }

            // Pending edits skip the existence check, so only an unmodified record is re-queried.
            if (this.datasetControl.getBaseDataSet().HasChanges())
            {
                return;
            }

            string l_job_code = this.datasetControl.getCurrentTable().Rows[0]["REPORT_JOB_CODE"].ToString();
            string l_item_code = this.datasetControl.getCurrentTable().Rows[0]["CODE"].ToString();

            ParameterRow l_row = new ParameterRow();

            l_row.addParameter("REPORT_JOB_CODE", l_job_code);
            l_row.addParameter("REPORT_JOB_ITEM_CODE", l_item_code);

            DataTable l_table = lib.client.ApiT.select(Config.CS_SITE0_MST_REPORT_JOB_ITEM_COUNT, "", "", "", "", "", l_row);

            // No rows back means the item can't be found: the user is told, then the data set is
            // cleared and reloaded.
            if(l_table.Rows.Count == 0)
            {
                lib.client.Util.msgError("Report loading errormessage (category:DATA) -> the specified report job item does not exist");

                this.datasetControl.clear();
                this.datasetControl.reload();

                return;
            }

            if (lib.core.LoadOpt.reportParamAuto)
            {
                this.btnReportParam.Visible = false;
                this.uiTextBox1.Visible = false;

                this.chkUseAutoDateParams.Visible = false;
                this.btnSetAutoDateParams.Visible = false;
                this.uiTextBox2.Visible = false;
            }

            if (!lib.core.LoadOpt.showReportParamAdvAeOptionSelect)
            {
                this.lblAdvAeOptions.Visible = false;
                this.cbAdvAeOptions.Visible = false;
            }
        }

        /// <summary>
        /// Opens the inherited auto-date parameter editor in EditMode.MODIFY; the button is enabled
        /// only while chkUseAutoDateParams is checked.
        /// </summary>
        private void btnSetOverrideParams_Click(object sender, EventArgs e)
        {
            this.setUseAutoDateParams(EditMode.MODIFY);
        }

        #endregion

        private void cbAdvAeOptions_ValueChanged(object sender, EventArgs e)
        {
            // Writes the chosen value straight into row 0 of the current table, so the next commit
            // carries the selection.
            this.datasetControl.getCurrentTable().Rows[0]["ADV_AE_OPTIONS"] = this.cbAdvAeOptions.getCurrentValue();
        }

        private void datasetControl_DataSetClearBefore(object sender, UIDataSetControlDataSetCancelEventArgs e)
        {
            lib.util.Logger.logDebug("RptJobItemUI -> dsControl_DataSetClearBefore -> START");
        }

        /// <summary>
        /// Acts only on a one-row batch whose row is in the Added state; edits and multi-row saves
        /// pass through unchanged.
        /// </summary>
        private void datasetControl_DataSetCommitSaveBefore(object sender, UIDataSetControlDataSetEventArgs e)
        {
            lib.util.Logger.logDebug("RptJobItemUI -> dsControl_DataSetCommitSaveBefore -> START");

            DataTable l_table = e.Rows;

            if (l_table.Rows.Count == 1)
            {
                if (l_table.Rows[0].RowState == DataRowState.Added)
                {
                    var l_ck_func_code1 = this.checkAMLReportJobParamAccess("AMLMMRPTJOBIRPT1M") &&
                        this.checkFuncStartPrefix("AMLMMRPTJOBIRPT1");

                    var l_ck_func_code2 = this.checkAMLReportJobParamAccess("AMLMMRPTJOBMASTM") &&
                        this.checkFuncStartPrefix("AMLMMRPTJOBMAST");

                    var l_ck_func_code3 = this.checkAMLReportJobParamAccess("AMLMMRPTJOBIRPT1PM") &&
                        this.checkFuncStartPrefix("AMLMMRPTJOBIRPT1P");

                    var l_ck_func_code4 = this.checkAMLReportJobParamAccess("AMLMMRPTJOBMASTPM") &&
                        this.checkFuncStartPrefix("AMLMMRPTJOBMASTP");

                    var l_is_info_tracking = this.isInfoTracking();

                    // Autofill runs only when all four function-code checks and isInfoTracking are
                    // false.
                    if (!l_ck_func_code1 && !l_ck_func_code2 && !l_ck_func_code3 && !l_ck_func_code4 && !l_is_info_tracking)
                    {
                        // The stored procedure receives the whole new row, check() follows the
                        // call, and the row's CODE afterwards is copied into txtCode.
                        LibClientApiProcessor.openSP("site0_cfg.JOB_AUTOFILL", l_table.Rows[0]);
                        LibClientApiProcessor.check();

                        this.setTextBoxValue(this.txtCode, l_table.Rows[0]["CODE"].ToString());
                    }
                }
            }
        }

        private bool checkAMLReportJobParamAccess(string func_code)
        {
            return true;
        }

        private bool checkFuncStartPrefix(string func_code)
        {
            return true;
        }
    }
    #endregion ~UIViewReportJobItem

	#region ExportDirOptions
	
	/// <summary>
	/// String constants for the export directory choice: the current directory only, the job's own
	/// directory only, or both.
	/// </summary>
	public class ExportDirOptions
	{
		public const string CurrentDirOnly = "CURR_DIR_ONLY";
		public const string RptJobOwnDirOnly = "JOB_OWN_DIR_ONLY";
		public const string Both = "BOTH";
	}
	#endregion

	#region ExportOptions
	
	/// <summary>
	/// String constants naming the export scope choices.
	/// </summary>
	public class ExportOptions
	{
		public const string AllReportJobItems = "";
		public const string AllReportJob = "ALL_RPT_JOB";
	}
	#endregion
}
