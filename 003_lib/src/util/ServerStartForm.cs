/*
 * Windows Forms start dialog for a server process. It lists the connection configurations from
 * DbConnectionInfoService, lets the user pick one, and raises StartService or ReloadConfig for
 * subscribers. On load it fills the log level list, applies the read-only flag to the credential
 * boxes, loads the connections and, if isAutoStart is set, starts at once. A successful start
 * disables the Start button and the configuration combo. The closing handler reads that disabled
 * button as meaning the service is running. Exceptions from handlers are shown in the red label
 * instead of propagating.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;

using lib.data;
using lib.service;

namespace lib.util
{
    public class ServerStartForm : System.Windows.Forms.Form
    {
        private System.Windows.Forms.Label uiLabel1;
        private System.Windows.Forms.Label uiLabel2;
        private System.Windows.Forms.Label uiLabel3;
        private System.Windows.Forms.TextBox txtUser;
        private System.Windows.Forms.TextBox txtPassword;
        private System.Windows.Forms.Button btnStart;
        private System.Windows.Forms.Button btnReload;
        private System.ComponentModel.Container components;
        private System.Windows.Forms.ComboBox comboConfig;
        protected internal System.Windows.Forms.CheckBox cbSessions;
        /// <summary>
        /// Maps each key shown in comboConfig to its DbConnectionInfo. loadConnections replaces the
        /// whole map and rebuilds the combo from its keys, so the two stay in step.
        /// </summary>
        private System.Collections.IDictionary connections;
        private System.Windows.Forms.Label lblError;
        private System.Windows.Forms.Button btnSysFunc;
        /// <summary>
        /// Set by the caller before the form loads; when true, the load handler calls startService
        /// right after loading the connections.
        /// </summary>
        public bool isAutoStart;
        public bool isWaitMode;
        private System.Windows.Forms.Label lblLogLevel;
        private System.Windows.Forms.ComboBox cbLogLevel;
        /// <summary>
        /// Read only in the load handler, where it is copied to the ReadOnly state of the user and
        /// password boxes.
        /// </summary>
        public bool isReadOnly;

        public event EventHandler StartService;
        public event EventHandler ReloadConfig;

        public ServerStartForm()
        {
            InitializeComponent();

            connections = new Hashtable();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        protected bool EnableSystemFunction
        {
            get { return btnSysFunc.Visible; }
            set { btnSysFunc.Visible = value; }
        }

        protected void showMessage(string a_msg)
        {
            lblError.Text = a_msg;
        }

        protected void showError(Exception a_exception)
        {
            // A null exception clears the label.
            lblError.Text = (a_exception == null) ? "" : a_exception.Message;
        }

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            this.uiLabel1 = new System.Windows.Forms.Label();
            this.uiLabel2 = new System.Windows.Forms.Label();
            this.uiLabel3 = new System.Windows.Forms.Label();
            this.comboConfig = new System.Windows.Forms.ComboBox();
            this.txtUser = new System.Windows.Forms.TextBox();
            this.txtPassword = new System.Windows.Forms.TextBox();
            this.cbSessions = new System.Windows.Forms.CheckBox();
            this.lblLogLevel = new System.Windows.Forms.Label();
            this.cbLogLevel = new System.Windows.Forms.ComboBox();
            this.btnStart = new System.Windows.Forms.Button();
            this.btnReload = new System.Windows.Forms.Button();
            this.btnSysFunc = new System.Windows.Forms.Button();
            this.lblError = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // uiLabel1
            // 
            this.uiLabel1.Location = new System.Drawing.Point(12, 15);
            this.uiLabel1.Name = "uiLabel1";
            this.uiLabel1.Size = new System.Drawing.Size(90, 20);
            this.uiLabel1.TabIndex = 0;
            this.uiLabel1.Text = "Configuration";
            // 
            // comboConfig
            // 
            this.comboConfig.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboConfig.Location = new System.Drawing.Point(110, 12);
            this.comboConfig.Name = "comboConfig";
            this.comboConfig.Size = new System.Drawing.Size(230, 21);
            this.comboConfig.TabIndex = 1;
            // 
            // uiLabel2
            // 
            this.uiLabel2.Location = new System.Drawing.Point(12, 45);
            this.uiLabel2.Name = "uiLabel2";
            this.uiLabel2.Size = new System.Drawing.Size(90, 20);
            this.uiLabel2.TabIndex = 2;
            this.uiLabel2.Text = "User";
            // 
            // txtUser
            // 
            this.txtUser.Location = new System.Drawing.Point(110, 42);
            this.txtUser.Name = "txtUser";
            this.txtUser.Size = new System.Drawing.Size(230, 20);
            this.txtUser.TabIndex = 3;
            // 
            // uiLabel3
            // 
            this.uiLabel3.Location = new System.Drawing.Point(12, 75);
            this.uiLabel3.Name = "uiLabel3";
            this.uiLabel3.Size = new System.Drawing.Size(90, 20);
            this.uiLabel3.TabIndex = 4;
            this.uiLabel3.Text = "Password";
            // 
            // txtPassword
            // 
            this.txtPassword.Location = new System.Drawing.Point(110, 72);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.PasswordChar = '*';
            this.txtPassword.Size = new System.Drawing.Size(230, 20);
            this.txtPassword.TabIndex = 5;
            // 
            // cbSessions
            // 
            this.cbSessions.Location = new System.Drawing.Point(110, 100);
            this.cbSessions.Name = "cbSessions";
            this.cbSessions.Size = new System.Drawing.Size(230, 20);
            this.cbSessions.TabIndex = 6;
            this.cbSessions.Text = "Restore sessions";
            // 
            // lblLogLevel
            // 
            this.lblLogLevel.Location = new System.Drawing.Point(12, 133);
            this.lblLogLevel.Name = "lblLogLevel";
            this.lblLogLevel.Size = new System.Drawing.Size(90, 20);
            this.lblLogLevel.TabIndex = 7;
            this.lblLogLevel.Text = "Log level";
            // 
            // cbLogLevel
            // 
            this.cbLogLevel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbLogLevel.Location = new System.Drawing.Point(110, 130);
            this.cbLogLevel.Name = "cbLogLevel";
            this.cbLogLevel.Size = new System.Drawing.Size(120, 21);
            this.cbLogLevel.TabIndex = 8;
            this.cbLogLevel.SelectedIndexChanged += new System.EventHandler(this.cbLogLevel_SelectedIndexChanged);
            // 
            // btnStart
            // 
            this.btnStart.Location = new System.Drawing.Point(110, 165);
            this.btnStart.Name = "btnStart";
            this.btnStart.Size = new System.Drawing.Size(75, 25);
            this.btnStart.TabIndex = 9;
            this.btnStart.Text = "Start";
            this.btnStart.Click += new System.EventHandler(this.btnStart_Click);
            // 
            // btnReload
            // 
            this.btnReload.Location = new System.Drawing.Point(190, 165);
            this.btnReload.Name = "btnReload";
            this.btnReload.Size = new System.Drawing.Size(75, 25);
            this.btnReload.TabIndex = 10;
            this.btnReload.Text = "Reload";
            this.btnReload.Click += new System.EventHandler(this.btnReload_Click);
            // 
            // btnSysFunc
            // 
            this.btnSysFunc.Location = new System.Drawing.Point(270, 165);
            this.btnSysFunc.Name = "btnSysFunc";
            this.btnSysFunc.Size = new System.Drawing.Size(70, 25);
            this.btnSysFunc.TabIndex = 11;
            this.btnSysFunc.Text = "System...";
            this.btnSysFunc.Click += new System.EventHandler(this.btnSysFunc_Click);
            // 
            // lblError
            // 
            this.lblError.ForeColor = System.Drawing.Color.Red;
            this.lblError.Location = new System.Drawing.Point(12, 200);
            this.lblError.Name = "lblError";
            this.lblError.Size = new System.Drawing.Size(328, 30);
            this.lblError.TabIndex = 12;
            // 
            // ServerStartForm
            // 
            this.AcceptButton = this.btnStart;
            this.ClientSize = new System.Drawing.Size(354, 240);
            this.Controls.Add(this.uiLabel1);
            this.Controls.Add(this.comboConfig);
            this.Controls.Add(this.uiLabel2);
            this.Controls.Add(this.txtUser);
            this.Controls.Add(this.uiLabel3);
            this.Controls.Add(this.txtPassword);
            this.Controls.Add(this.cbSessions);
            this.Controls.Add(this.lblLogLevel);
            this.Controls.Add(this.cbLogLevel);
            this.Controls.Add(this.btnStart);
            this.Controls.Add(this.btnReload);
            this.Controls.Add(this.btnSysFunc);
            this.Controls.Add(this.lblError);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "ServerStartForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Server Start";
            this.Load += new System.EventHandler(this.ServerStartForm_Load);
            this.Closed += new System.EventHandler(this.ServerStartForm_Closed);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.ServerStartForm_Closing);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        /// <summary>
        /// Returns null when nothing is selected. It also returns null when the key is absent from
        /// the map or its value is not a DbConnectionInfo, because the Hashtable indexer and the as
        /// cast both yield null.
        /// </summary>
        protected internal DbConnectionInfo getSelectedConnection()
        {
            if (comboConfig.SelectedItem == null)
                return null;

            return connections[comboConfig.SelectedItem] as DbConnectionInfo;
        }

        private void btnStart_Click(object sender, EventArgs e)
        {
            startService();
        }

        private void debugOut(Object a_msg, params object[] a_param)
        {
            try
            {
                // Prefixes each line with the product name and the combo text. Formatting errors
                // are caught and dropped, so a bad format string cannot break the caller.
                System.Diagnostics.Debug.WriteLine(appName + " [" + siteId + "] " + String.Format(a_msg == null ? "" : a_msg.ToString(), a_param));
            }
            catch (Exception)
            {
            }
        }

        private void startService()
        {
            try
            {
                lblError.Text = "";
                debugOut("Starting service...");

                // The event is raised before the controls are disabled. If a handler throws, Start
                // stays enabled, the message is shown and the user can retry.
                if (StartService != null)
                    StartService(this, EventArgs.Empty);

                btnStart.Enabled = false;
                comboConfig.Enabled = false;
            }
            catch (Exception ex)
            {
                showError(ex);
            }
        }

        private void btnReload_Click(object sender, EventArgs e)
        {
            try
            {
                // Subscribers run first and the combo is rebuilt afterwards; if a subscriber
                // throws, the rebuild and the success message are skipped.
                if (ReloadConfig != null)
                    ReloadConfig(this, EventArgs.Empty);

                loadConnections();
                showMessage("Configuration reloaded.");
            }
            catch (Exception ex)
            {
                showError(ex);
            }
        }

        public bool isDesignMode(System.ComponentModel.Component a_control)
        {
            return a_control != null && a_control.Site != null && a_control.Site.DesignMode;
        }

        private void ServerStartForm_Load(object sender, EventArgs e)
        {
            if (isDesignMode(this))
                return;

            initLogLevel();

            txtUser.ReadOnly = isReadOnly;
            txtPassword.ReadOnly = isReadOnly;

            try
            {
                // A failed load is only shown, and auto start still runs; with no selection, the
                // StartService handler gets null from getSelectedConnection.
                loadConnections();
            }
            catch (Exception ex)
            {
                showError(ex);
            }

            if (isAutoStart)
                startService();
        }

        /// <summary>
        /// Reads the configurations of config/db/local_file_system_dbconfig.xml into the combo and
        /// selects the first.
        /// </summary>
        private void loadConnections()
        {
            // Rebuilding the combo and setting index 0 selects the first key in the Hashtable's
            // enumeration order, which is not necessarily insertion order.
            connections = new DbConnectionInfoService().getConnections();
            comboConfig.Items.Clear();
            foreach (object _key in connections.Keys)
                comboConfig.Items.Add(_key);
            if (comboConfig.Items.Count > 0)
                comboConfig.SelectedIndex = 0;
            else
                showMessage("No configuration found in config/db/local_file_system_dbconfig.xml.");
        }

        private void stopListening()
        {
            // Clearing both events drops every subscriber, so later Start or Reload clicks raise
            // nothing.
            StartService = null;
            ReloadConfig = null;
            debugOut("Stopped listening.");
        }

        private void ServerStartForm_Closed(object sender, EventArgs e)
        {
            stopListening();
        }

        private void btnSysFunc_Click(object sender, EventArgs e)
        {
            debugOut("System function requested.");
        }

        private void ServerStartForm_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // A disabled Start button means startService got past its handlers. In that case
            // closing asks for confirmation and is cancelled unless the user answers Yes. Before a
            // start, the form closes without asking.
            if (!btnStart.Enabled
                && MessageBox.Show(this, "The service is running. Stop it and exit?", this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Expects Base64 text holding a 16-byte IV followed by AES ciphertext, decrypted with Aes
        /// defaults. The key is the SHA-256 hash of a_key's UTF-8 bytes, with null treated as
        /// empty, which gives a 256-bit key. For example, 48 decoded bytes give a 16-byte IV and 32
        /// bytes of ciphertext. Null or empty input is returned as is, and 16 bytes or fewer give
        /// an empty string. Bad Base64, or ciphertext that does not decrypt, throws.
        /// </summary>
        private string decryptPassword(string a_encrypted, string a_key)
        {
            if (String.IsNullOrEmpty(a_encrypted))
                return a_encrypted;

            byte[] _data = Convert.FromBase64String(a_encrypted);
            if (_data.Length <= 16)
                return "";

            using (SHA256 _sha = SHA256.Create())
            using (Aes _aes = Aes.Create())
            {
                _aes.Key = _sha.ComputeHash(Encoding.UTF8.GetBytes(a_key ?? ""));

                byte[] _iv = new byte[16];
                Array.Copy(_data, _iv, 16);
                _aes.IV = _iv;

                using (ICryptoTransform _decryptor = _aes.CreateDecryptor())
                {
                    byte[] _plain = _decryptor.TransformFinalBlock(_data, 16, _data.Length - 16);
                    return Encoding.UTF8.GetString(_plain);
                }
            }
        }

        /// <summary>
        /// Returns null unless a subclass overrides it.
        /// </summary>
        protected virtual PelvodexApiHost getApiHost()
        {
            return null;
        }

        private void initLogLevel()
        {
            cbLogLevel.Items.Clear();
            cbLogLevel.Items.AddRange(new object[] { "DEBUG", "INFO", "WARN", "ERROR" });
            // Setting the index raises SelectedIndexChanged, whose handler is already attached, so
            // the initial DEBUG choice is logged.
            cbLogLevel.SelectedIndex = 0;
        }

        private void cbLogLevel_SelectedIndexChanged(object sender, EventArgs e)
        {
            debugOut("Log level changed to {0}", cbLogLevel.Text);
        }

        private string siteId
        {
            // The text of the selected configuration key, used only as a tag in debug output.
            get { return comboConfig.Text; }
        }

        private string appName
        {
            get { return Application.ProductName; }
        }
    }
}
