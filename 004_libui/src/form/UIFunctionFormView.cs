using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace lib.ui.form
{
    /// <summary>
    /// The base of every screen the main form opens: a form shown inside a UIFunctionForm. Its
    /// keys go to onFormKeyDown, and closing it raises BeforeExit, which may cancel the close.
    /// </summary>
    public class UIFunctionFormView : Form
    {
        public event EventHandler<CancelEventArgs> BeforeExit;
        public event EventHandler AfterExit;

        /// <summary>
        /// Whether the view builds a tool bar of its task actions.
        /// </summary>
        public bool autoCreateToolBar { get; set; }

        /// <summary>
        /// The function code the view was opened under.
        /// </summary>
        public string funcCode;

        /// <summary>
        /// The SMTP server ("host" or "host:port") the view sends through: setting SMTP_SERVER.
        /// </summary>
        protected string remoteServerName = lib.util.EnvInfo.getProp("SMTP_SERVER", "127.0.0.1");
        private ScriptEngine scriptEngine = new ScriptEngine();

        private lib.ui.control.DataAttribute dataAttribute = new lib.ui.control.DataAttribute();

        /// <summary>
        /// The view's exit action: it closes the view.
        /// </summary>
        protected UITaskAction tbExit = new UITaskAction { Name = "Exit", Text = "Exit" };

        public UIFunctionFormView()
        {
            tbExit.ActionPerformed += (s, e) => Close();
            // A view sits inside a window of the main form or inside another view.
            TopLevel = false;
            KeyPreview = true;
            BindingContext = new lib.ui.control.BindingContextMgr(this);
        }

        /// <summary>
        /// The fields of the view's data and their types.
        /// </summary>
        public lib.ui.control.DataAttribute getDataAttribute()
        {
            return dataAttribute;
        }

        public virtual void initializeUI()
        {
        }

        /// <summary>
        /// The view's own settings, kept between sessions as text.
        /// </summary>
        public virtual string getMiscSettings()
        {
            return null;
        }

        public virtual void setMiscSettings(string a_setting)
        {
        }

        protected virtual UITaskActions taskActionsObject
        {
            get { return null; }
        }

        /// <summary>
        /// Puts the action first among the view's task actions.
        /// </summary>
        public void AddTaskActionLeft(UITaskAction a_action)
        {
            if (taskActionsObject != null)
                taskActionsObject.insert(0, a_action);
        }

        protected virtual void onFormKeyDown(KeyEventArgs e)
        {
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            onFormKeyDown(e);
            base.OnKeyDown(e);
        }

        /// <summary>
        /// Whether loading the view runs initializeUI; a view whose own Load handler runs it says no.
        /// </summary>
        protected virtual bool initializeOnLoad
        {
            get { return true; }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (initializeOnLoad)
                initializeUI();
        }

        /// <summary>
        /// A view put inside another view shows with it.
        /// </summary>
        protected override void OnParentChanged(EventArgs e)
        {
            base.OnParentChanged(e);
            if (Parent != null)
                Show();
        }

        /// <summary>
        /// Asks the view's BeforeExit handlers whether it may close.
        /// </summary>
        public bool exitCancelled()
        {
            CancelEventArgs _args = new CancelEventArgs();
            if (BeforeExit != null)
                BeforeExit(this, _args);
            return _args.Cancel;
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            e.Cancel = exitCancelled();
            base.OnFormClosing(e);
        }

        protected void onBeforeExit(object sender, CancelEventArgs e)
        {
            e.Cancel = exitCancelled();
        }

        protected void onAfterExit(object sender, EventArgs e)
        {
            if (AfterExit != null)
                AfterExit(sender, e);
        }

        /// <summary>
        /// Closes the window that holds the view.
        /// </summary>
        protected void closeForm()
        {
            Form _window = Parent == null ? this : Parent.FindForm();
            _window.Close();
        }

        /// <summary>
        /// The client's browser settings.
        /// </summary>
        public lib.info.AppSetting AppSetting
        {
            get { return lib.info.AppSetting.Current; }
        }

        /// <summary>
        /// The text of a language key in the user's language; the key itself when it has none.
        /// </summary>
        public string Language(string a_key)
        {
            return lib.info.ClientInfo.msg(a_key) ?? a_key;
        }

        /// <summary>
        /// Puts the texts of the view's controls into the user's language.
        /// </summary>
        protected void potencyTextToLanguage()
        {
            translate(this);
        }

        private void translate(Control a_parent)
        {
            foreach (Control _child in a_parent.Controls)
            {
                if (!String.IsNullOrEmpty(_child.Text))
                    _child.Text = Language(_child.Text);
                translate(_child);
            }
        }

        /// <summary>
        /// Retry after a failed start: the view is set up again.
        /// </summary>
        protected virtual void liBtnRetry_LinkClicked()
        {
            initializeUI();
        }

        /// <summary>
        /// The browser started: it fills its panel.
        /// </summary>
        protected virtual void onFrNotifyWebview2InitComplete(Control a_browser, Panel a_panel)
        {
            a_browser.Dock = DockStyle.Fill;
            a_panel.Controls.Add(a_browser);
        }

        public ScriptEngine getScriptEngine()
        {
            return scriptEngine;
        }

        public void showDialog(string a_msg)
        {
            MessageBox.Show(this, a_msg, Text);
        }

        /// <summary>
        /// Asks for the file to write; null when the user cancels.
        /// </summary>
        public string file()
        {
            using (SaveFileDialog _dialog = new SaveFileDialog())
                return _dialog.ShowDialog(this) == DialogResult.OK ? _dialog.FileName : null;
        }

        /// <summary>
        /// Shows another view from this one, at the position; the row and column of this view it
        /// was opened from are not kept.
        /// </summary>
        public void open(UIFunctionFormView a_view, int a_position, int a_row, int a_column)
        {
            DockingSite.showView(a_view, a_position);
        }

        /// <summary>
        /// The view's request parameters: its function.
        /// </summary>
        public void copyTo(lib.data.ParameterRow a_param)
        {
            a_param.add("func_code", funcCode);
        }

        public void addDebugMessage(object a_msg, params object[] a_param)
        {
            System.Diagnostics.Debug.WriteLine(a_param == null || a_param.Length == 0 ? Convert.ToString(a_msg) : String.Format(Convert.ToString(a_msg), a_param));
        }
    }

    /// <summary>
    /// The window of the main form that holds one opened view.
    /// </summary>
    public class UIFunctionForm : Form
    {
        public UIFunctionFormView view;

        public UIFunctionForm(UIFunctionFormView a_view)
        {
            view = a_view;
            Text = a_view.Text;
            ClientSize = a_view.ClientSize;
            a_view.TopLevel = false;
            a_view.FormBorderStyle = FormBorderStyle.None;
            a_view.Dock = DockStyle.Fill;
            Controls.Add(a_view);
            a_view.Show();
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            e.Cancel = !view.IsDisposed && view.exitCancelled();
            base.OnFormClosing(e);
        }
    }
}
