using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using lib.data;
using lib.ui.form;

namespace lib.ui.appform
{
    public partial class UIControlFormView : UIFunctionFormView
    {
        private IContainer components;
        protected System.Data.DataSet dataSet;
        protected UIDataSetControl datasetControl;
        protected UITaskAction tbNew;
        protected UITaskAction tbOpen;
        protected UITaskAction tbSave;
        private UITaskActions controlTaskActions;
        protected UITaskAction tbCopyNew;
        protected UITaskAction tbGenId;
        private UITaskAction tbSpace1;
        protected UITaskAction tbDelete;

        public bool isMakerCheckerEnabled 
        {
            get { return true; }
            set { }
        }
        
        public UIControlFormView()
        {
            InitializeComponent();
            init();
        }

        private void init()
        {
            BeforeExit += new EventHandler<CancelEventArgs>(UIControlFormView_BeforeExit);
        }

        public override void initializeUI()
        {
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.dataSet = new System.Data.DataSet();
            this.datasetControl = new lib.ui.appform.UIDataSetControl();
            this.tbNew = new lib.ui.form.UITaskAction();
            this.tbOpen = new lib.ui.form.UITaskAction();
            this.tbSave = new lib.ui.form.UITaskAction();
            this.controlTaskActions = new lib.ui.form.UITaskActions();
            this.tbDelete = new lib.ui.form.UITaskAction();
            this.tbCopyNew = new lib.ui.form.UITaskAction();
            this.tbSpace1 = new lib.ui.form.UITaskAction();
            this.tbGenId = new lib.ui.form.UITaskAction();
            ((System.ComponentModel.ISupportInitialize)(this.dataSet)).BeginInit();
            this.SuspendLayout();
            // 
            // dataSet
            // 
            this.dataSet.DataSetName = "dataSet";
            this.dataSet.Locale = new System.Globalization.CultureInfo("id-ID");
            // 
            // datasetControl
            // 
            this.datasetControl.DataSetClearAfter += new lib.ui.appform.UIDataSetControl.DataSetClearEventHandler(this.datasetControl_DataSetClearAfter);
            this.datasetControl.DataSetOpenAfter += new lib.ui.appform.UIDataSetControl.DataSetOpenEventHandler(this.datasetControl_DataSetOpenAfter);
            // 
            // controlTaskActions
            // 
            this.controlTaskActions.Add(this.tbNew);
            this.controlTaskActions.Add(this.tbOpen);
            this.controlTaskActions.Add(this.tbSave);
            this.controlTaskActions.Add(this.tbDelete);
            this.controlTaskActions.Add(this.tbCopyNew);
            this.controlTaskActions.Add(this.tbSpace1);
            this.controlTaskActions.Add(this.tbGenId);
            // 
            // UIControlFormView
            // 
            this.BaseType = lib.ui.appform.UIControlFormView.BaseTypes.Control;
            this.Name = "UIControlFormView";
            this.Load += new System.EventHandler(this.UIPanelForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataSet)).EndInit();
            this.ResumeLayout(false);

        }

        protected override UITaskActions taskActionsObject
        {
            get { return this.controlTaskActions; }
        }

        #endregion

        private void UIPanelForm_Load(object sender, EventArgs e)
        {
            ////Define control group untuk validator fungsi each Control
            this.ValidatorActive = false; ////agar tidak dipakai standar @Validator Control

            ////initial
            this.Text = Func.translateODBCToOleSqlQuery( this.Text);
            dataSet.Clear();
            this.datasetControl.DataSetName = this.dataSet.DataSetName;
            this.datasetControl.GridEXs.Clear();

            //// define groupset and pengaturan //
            defineGroupControl();
            
            this.filteringGroupControl(this.filterControlMode.visibleOnly);
            
            if (ControlMode == FormsControls.INSERT)
            {
                this.AddTaskActionLeft(this.tbCopyNew);
                this.AddTaskActionLeft(this.tbGenId);
            }

            if (ControlMode == FormsControls.UPDATE)
            {
                this.tbCopyNew.Visible = false;
                this.updateTaskButton();
            }

            ////@Tambahan di _hook
            initializeUI();

            if (DebugMode == HCMDEBUGMODE.ON)
            {
                var loLocale = (System.Globalization.CultureInfo) this.dataSet.Locale.Clone();
                loLocale = new System.Globalization.CultureInfo("id-ID", false);
                this.dataSet.Locale = loLocale;
            }
            
        }

        private void datasetControl_DataSetClearAfter(object sender, UIDataSetControlDataSetEventArgs e)
        {
            this.addDebugMessage("->datasetControl_DataSetClearAfter {"+e.ToString()+"}");
            this.addDebugMessage("<-datasetControl_DataSetClearAfter");
        }

        private void datasetControl_DataSetOpenAfter(object sender, UIDataSetControlDataSetEventArgs e)
        {
            this.addDebugMessage("->datasetControl_DataSetOpenAfter {" + e.ToString() + "}");
            this.addDebugMessage("<-datasetControl_DataSetOpenAfter");
        }

        //// virtual Action ////
    #region taskbutton action

        virtual public void tbDelete_ActionPerformed(object sender, EventArgs e)
        {
            if (MessageBox.Show("Hapus data: " + this.Text + "\nDataset aktif: " + this.DataSetControl.DataSetName + " ?",
                                this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
            {
                this.DataSetControl.Clear();
                
                if (this.DataSetControl.IsClearSuccess && this.DataSetControl.IsSaveSuccess)
                {
                    MessageBox.Show("Success hapus data!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
        }

        private void tbNew_ActionPerformed(object sender, EventArgs e)
        {
            this.InvokeNewControlChild();
        }

        virtual public void tbOpen_ActionPerformed(object sender, EventArgs e)
        {
            this.InvokeOpenControlChild();
        }

        virtual public void tbSave_ActionPerformed(object sender, EventArgs e)
        {
            if (ControlMode == FormsControls.INSERT || ControlMode == FormsControls.UPDATE)
            {
                if (validateChildControl())
                {
                    if (this.isMakerCheckerEnabled)
                    {
                        this.DataSetControl.SaveNew(getMakerCheckerRemark());
                    }
                    else
                    {
                        this.dataSet.EnforceConstraints = false;
                        if (MessageBox.Show("Apakah data ini ingin di simpan ?", this.Text, MessageBoxButtons.YesNo,
                                            MessageBoxIcon.Question) == DialogResult.Yes)
                        {
                            DataSetControl.Save();
                        }
                    }

                    if (DataSetControl.IsSaveSuccess)
                    {
                        this.SetModified(false);
                    }
                }
                else
                {
                    MessageBox.Show("Data belum lengkap. Tolong diisi kekurangan dari data pertama",
                                    this.Text, MessageBoxButtons.OK);
                }
            }
            else
            {
                throw new Exception("Mode data undefined");
            }
        }
        #endregion

        #region direct open opsional ke formchild
        virtual public void directOpenDataSetByKeyValue(string a_key_value)
        {
        }

        virtual public void directOpenDataSetByKeyValue(string a_key_value, ParameterRow a_param_row)
        {
        }

        virtual public void directOpenDataSetByKeyValue(decimal a_key_value)
        {
        }

        public void directOpenDataSet(System.Data.DataSet a_dataset)
        {
            if (this.datasetControl != null)
            {
                this.datasetControl.directOpenDataSet(a_dataset);
                if (ControlMode == FormsControls.BROWSING || ControlMode == FormsControls.VIEW)
                {
                    this.datasetControl.Views.AllowEdit = false;
                    this.datasetControl.Views.AllowDelete = false;
                }
                this.updateTaskButton();
            }
        }

        public void viewAuditDataSet(System.Data.DataSet a_dataset)
        {
            if (this.datasetControl != null)
            {
                this.datasetControl.directViewAuditDataSet(a_dataset);
                this.ControlMode = FormsControls.VIEW;
                this.datasetControl.Views.AllowEdit = false;
                this.datasetControl.Views.AllowDelete = false;
                this.updateTaskButton();
            }
        }
        #endregion ////end opsional

        public UIDataSetControl DataSetControl
        {
            get { return datasetControl; }
        }

        private void debugOut(object a_msg, params object[] a_param)
        {
            this.addDebugMessage(a_msg, a_param);
        }

        protected override void onFormKeyDown(KeyEventArgs e)
        {
            if (tbNew.Visible && tbNew.Enabled)
            {
                if (e.KeyCode == Keys.F2)
                {
                    this.tbNew_ActionPerformed(this, new EventArgs());
                }
            }
            if (tbOpen.Visible && tbOpen.Enabled)
            {
                if (e.KeyCode == Keys.F3)
                {
                    this.tbOpen_ActionPerformed(this, new EventArgs());
                }
            }
            if (tbSave.Visible && tbSave.Enabled)
            {
                if (e.KeyCode == Keys.F4)
                {
                    this.tbSave_ActionPerformed(this, new EventArgs());
                }
            }
            if (tbDelete.Visible && tbDelete.Enabled)
            {
                if (e.KeyCode == Keys.F5)
                {
                    this.tbDelete_ActionPerformed(this, new EventArgs());
                }
            }
        }

        #region untuk contol

        private void UIControlFormView_BeforeExit(object sender, CancelEventArgs e)
        {
            if (this.DataSetControl.IsModified() && ControlMode == FormsControls.INSERT)
            {
                if (MessageBox.Show("Apakah data ini ingin di simpan ?", "Save", MessageBoxButtons.YesNo,
                                    MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    if (!validateChildControl())
                    {
                        MessageBox.Show("Data belum lengkap. Tolong diisi kekurangan dari data pertama",
                                        this.Text, MessageBoxButtons.OK);
                        e.Cancel = true;
                        return;
                    }
                    DataSetControl.Save();
                    if (DataSetControl.IsSaveSuccess)
                    {
                        this.datasetControl.DataSetCommitEditAll();
                        this.datasetControl.DataSetAcceptChanges();
                        this.datasetControl.UpdateManager = null;
                        this.SetModified(false);
                    }
                    else
                    {
                        e.Cancel = true;
                    }
                }
            }
        }

        virtual public void tbCopyNew_ActionPerformed(object sender, EventArgs e)
        {
            this.InvokeCopyNewControlChild();
        }

        virtual public void tbGenId_ActionPerformed(object sender, EventArgs e)
        {
            this.InvokeGenIdBrowsing();
        }
        #endregion

            
        virtual protected string getMakerCheckerRemark()
        {
            return "";
        }
        
    }
}
