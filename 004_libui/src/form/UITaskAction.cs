using System;
using System.ComponentModel;
using System.Drawing;

namespace lib.ui.form
{
    /// <summary>
    /// One action of a view's or the main form's task panel; ActionPerformed is raised when it is
    /// chosen.
    /// </summary>
    public class UITaskAction : Component
    {
        public event EventHandler ActionPerformed;

        public string Name;
        public string Text;
        public string ToolTipText;
        public Image Image;
        public bool Visible = true;
        public bool Enabled = true;

        public UITaskAction()
        {
        }

        protected void InitializeComponent()
        {
        }

        public void performAction(object sender, EventArgs e)
        {
            if (ActionPerformed != null)
                ActionPerformed(sender, e);
        }
    }

    public class UITaskActionCollection : System.Collections.ObjectModel.Collection<UITaskAction>
    {
    }

    /// <summary>
    /// The task actions of a view or of the main form, in the order they were added.
    /// </summary>
    public class UITaskActions : Component
    {
        protected System.Collections.IList controlCollection = new UITaskActionCollection();

        public UITaskActions()
        {
        }

        protected void InitializeComponent()
        {
        }

        public void Add(UITaskAction a_action)
        {
            controlCollection.Add(a_action);
        }

        public void insert(int a_index, UITaskAction a_action)
        {
            controlCollection.Remove(a_action);
            controlCollection.Insert(a_index, a_action);
        }
    }
}
