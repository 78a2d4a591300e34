using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using lib.ui.form;

namespace lib.ui.appform
{
    /// <summary>
    /// The client's main window: one UIMainFormTaskAction per function of the function list, a
    /// menu of those not hidden (grouped by submenu, captioned eng_name), and the opened views
    /// as windows inside it. Closing it ends the client.
    /// </summary>
    public class UIMainForm : Form
    {
        public static UIMainForm activeMainForm;

        private UIMainFormTaskActions taskActions = new UIMainFormTaskActions();
        private MenuStrip menu = new MenuStrip();
        private List<UIFunctionForm> openForms = new List<UIFunctionForm>();

        public UIMainForm()
        {
            IsMdiContainer = true;
            Text = "obmeno";
            Width = 1024;
            Height = 768;
            MainMenuStrip = menu;
            Controls.Add(menu);
            activeMainForm = this;
        }

        /// <summary>
        /// Reads the function list: each element's attributes fill the action's fields of the
        /// same names.
        /// </summary>
        public void loadFunctions(string a_file)
        {
            XmlDocument _doc = new XmlDocument();
            _doc.Load(a_file);
            foreach (XmlNode _node in _doc.DocumentElement.ChildNodes)
            {
                if (_node.NodeType != XmlNodeType.Element)
                    continue;
                UIMainFormTaskAction _action = new UIMainFormTaskAction();
                foreach (XmlAttribute _attr in _node.Attributes)
                {
                    FieldInfo _field = typeof(UIMainFormTaskAction).GetField(_attr.Name);
                    if (_field != null)
                        _field.SetValue(_action, Convert.ChangeType(_attr.Value, _field.FieldType));
                }
                _action.Name = _action.func_code;
                _action.Text = _action.eng_name;
                _action.mainForm = this;
                taskActions.Add(_action);
                if (!_action.isHideMenu)
                    addMenu(_action);
            }
        }

        private void addMenu(UIMainFormTaskAction a_action)
        {
            string _group = a_action.submenu ?? "Functions";
            ToolStripMenuItem _parent = null;
            foreach (ToolStripMenuItem _item in menu.Items)
                if (_item.Text == _group)
                    _parent = _item;
            if (_parent == null)
                menu.Items.Add(_parent = new ToolStripMenuItem(_group));
            ToolStripMenuItem _entry = new ToolStripMenuItem(a_action.eng_name);
            _entry.Name = a_action.func_code;
            _entry.Click += new EventHandler(a_action.startFunction);
            _parent.DropDownItems.Add(_entry);
        }

        public UIMainFormTaskAction getTaskAction(string a_func_code)
        {
            foreach (UIMainFormTaskAction _action in taskActions.actions)
                if (_action.func_code == a_func_code)
                    return _action;
            return null;
        }

        /// <summary>
        /// Opens the view of the function in a window of this form and returns the window. When
        /// the function already has maxNumOfWindow windows open, the first is brought to front.
        /// </summary>
        public UIFunctionForm startFunction(string a_func_code)
        {
            UIMainFormTaskAction _action = getTaskAction(a_func_code);
            if (_action == null)
                return null;
            List<UIFunctionForm> _open = openForms.FindAll(f => f.view.funcCode == a_func_code);
            if (_open.Count >= _action.maxNumOfWindow)
            {
                _open[0].BringToFront();
                _open[0].Activate();
                return _open[0];
            }
            return showView(UIFormFactory.instantiateForm(a_func_code));
        }

        /// <summary>
        /// Shows the view in a new window of this form.
        /// </summary>
        public UIFunctionForm showView(UIFunctionFormView a_view)
        {
            UIFunctionForm _form = new UIFunctionForm(a_view);
            _form.MdiParent = this;
            _form.FormClosed += (s, e) => openForms.Remove(_form);
            openForms.Add(_form);
            _form.Show();
            return _form;
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            base.OnFormClosed(e);
            if (activeMainForm == this)
                activeMainForm = null;
            Application.Exit();
        }
    }
}
