/*
 * DateTimePicker subclass that stores a border colour and a nullMsg string as plain properties,
 * and otherwise leaves painting and message handling to the base control. It declares Win32
 * imports for sending window messages and for getting and releasing a window device context.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing.Drawing2D;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Drawing.Imaging;
using lib.info;


namespace lib.ui.control
{
    [ToolboxBitmap(typeof(DateTimePicker))]
    public class UIRoundDateTimePicker : DateTimePicker
    {
        private String _nullMsg;
        private Color _BorderColor;

        Pen BorderPen;
        Pen BorderPenControl;

        int buttonWidth;

        //basic user32 commands

        [DllImport("user32.dll", EntryPoint = "SendMessageA")]
        private static extern int SendWindowMessage(IntPtr hwnd, int wMsg, IntPtr wParam, IntPtr lParam);

        /// <summary>
        /// A device context obtained with GetWindowDC must be given back with ReleaseDC for the
        /// same window handle.
        /// </summary>
        [DllImport("user32")]
        private static extern int ReleaseDC(IntPtr hWnd, IntPtr hDC);
        [DllImport("user32")]
        private static extern IntPtr GetWindowDC(IntPtr hWnd);
        public UIRoundDateTimePicker()
        {
        }

        public Color BorderColor
        {
            get { return this._BorderColor; }
            set { this._BorderColor = value; }
        }

        private GraphicsPath GetRoundPath(RectangleF Rect, int radius, float width)
        {
            return null;
        }

        protected override void WndProc(ref Message m)
        {
            base.WndProc(ref m);

            return;
        }

        private void SendPrintClientMsg()
        {
        }

        private void OverrideControlBorder(Graphics g)
        {
        }



        //####################################
        // Property.


        [DefaultValue("[(Default)]")]
        public String nullMsg
        {
            get
            {
                return this._nullMsg;
            }
            set
            {
                this._nullMsg = value;
            }
        }


        //#####################################
        // Debug
        private void debugOut(Object a_msg, params Object[] a_param)
        {
            // a_msg is appended to the format string, so any placeholders in it are filled from
            // a_param.
            Debug.WriteLine("UIRoundDateTimePicker :: " + a_msg, a_param);
        }

        protected override CreateParams CreateParams
        {
            // The base creation parameters are returned unchanged. Under code access security, the
            // LinkDemand requires callers to hold unmanaged-code permission.
            [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand, Flags = System.Security.Permissions.SecurityPermissionFlag.UnmanagedCode)]
            get { return base.CreateParams; }
        }
    }
}
