/*
 * Declares thin WinForms subclasses for the library's screens, two enums, a button holding a
 * picked colour, and a folder-dialog component. Only UIDirectoryDialog has behaviour: it seeds a
 * FolderBrowserDialog with SelectedPath, then copies the chosen path back.
 */
using System.Windows.Forms;

namespace lib.ui.control
{
    public enum TextImagePosition
    {
        Front,
        Back
    }

    public class UICheckBox : CheckBox
    {
        public TextImagePosition TextImagePosition { get; set; }
    }

    public class UIGroupBox : GroupBox
    {
    }

    public class UITabControl : TabControl
    {
    }

    public class UIFlowLayoutPanel : FlowLayoutPanel
    {
    }

    public class UITableLayoutPanel : TableLayoutPanel
    {
    }

    /// <summary>
    /// A colour input: Value is the colour picked.
    /// </summary>
    public class UIColorPicker : Button
    {
        public System.Drawing.Color Value { get; set; }
    }

    /// <summary>
    /// Asks for a folder.
    /// </summary>
    public class UIDirectoryDialog : System.ComponentModel.Component
    {
        public string SelectedPath;

        public DialogResult ShowDialog()
        {
            using (FolderBrowserDialog _dialog = new FolderBrowserDialog { SelectedPath = SelectedPath })
            {
                DialogResult _result = _dialog.ShowDialog();
                // The path is copied back whatever the result, so callers should check the
                // returned DialogResult before relying on SelectedPath.
                SelectedPath = _dialog.SelectedPath;
                return _result;
            }
        }
    }

    public enum LabelStyle
    {
        Normal,
        Title
    }
}
