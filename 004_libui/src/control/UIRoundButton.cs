/*
 * Button that repeats its Click while the left mouse button is held. Mouse down starts a timer
 * whose first tick comes after repeatInitialDelayInterval (at least 1 ms) and later ticks after
 * repeatDelayInterval. Each tick calls PerformClick while the pointer stays inside, and mouse up
 * or leave stops the timer. Enter triggers a click when pressWhenEnter is set. OnClick focuses the
 * button and passes through askConfirm before raising Click, then calls showCompleteMessage when
 * confirmBeforeProcess is set.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using lib.info;

namespace lib.ui.control
{
    [ToolboxBitmap(typeof(Button))]
    public class UIRoundButton : Button, UIControl
    {
        private String resKey;

        // data member
        private bool _pressWhenEnter;
        private bool _confirmBeforeProcess;
        private bool _pressWhenKeyDown;
        private String _imageName;
        private String _toolTipText;
        private Size _imageSize;

        /// <summary>
        /// One timer per button, created in the constructor and released in Dispose; its Interval
        /// switches between the initial and repeat delays.
        /// </summary>
        private Timer autoClickTimer;

        /// <summary>
        /// The timer must exist before repeatDelayInterval is assigned, because that setter writes
        /// straight to the timer's Interval. DefaultValue attributes only inform the designer, so
        /// the values set here are what an instance actually starts with.
        /// </summary>
        public UIRoundButton()
        {
            //pre-defined timer for auto-click
            this.autoClickTimer = new Timer();

            // initial
            this.repeatInitialDelayInterval = 0;
            this.repeatDelayInterval = 40;

            this.autoClickTimer.Tick += new EventHandler(autoClickTimer_Tick);

            this.pressWhenEnter = true;
            this.pressWhenKeyDown = true;
            this.confirmBeforeProcess = false;
        }

        protected override void Dispose(Boolean disposing)
        {
            // The null check and the reset to null let Dispose run more than once without touching
            // a released timer.
            if (autoClickTimer != null)
            {
                this.autoClickTimer.Tick -= new EventHandler(autoClickTimer_Tick);
                this.autoClickTimer.Dispose();
                this.autoClickTimer = null;
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// The first tick fires after the initial delay. Resetting Interval to repeatDelayInterval
        /// on every tick makes all later ticks use the repeat delay. With the defaults, the first
        /// click comes about 1 ms after mouse down, then one every 40 ms.
        /// </summary>
        private void autoClickTimer_Tick(object sender, EventArgs e)
        {
            // A tick clicks only while the left button is still down and the pointer is within
            // ClientRectangle. Otherwise the tick does nothing and the timer keeps running until mouse up
            // or leave.
            this.autoClickTimer.Interval = this.repeatDelayInterval;
            if (Control.MouseButtons == MouseButtons.Left)
            {
                // left mousedown
                if (this.ClientRectangle.Contains(this.PointToClient(MousePosition)))
                {
                    this.PerformClick();
                }
            }
        }


        private void debugOut(object a_msg, params object[] a_param)
        {
            // The prefixed message becomes the format string for Debug.WriteLine, so placeholders
            // inside a_msg are filled from a_param.
            Debug.WriteLine(string.Format("UIRoundButton :{0}", a_msg), a_param);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);

            if (e.KeyCode == Keys.Enter)
            {
                if (this.pressWhenEnter)
                {
                    PerformClick();
                    // Suppressing the key press keeps the Enter character from reaching KeyPress
                    // handlers once the click has been performed.
                    e.SuppressKeyPress = true;
                }
            }
        }

        protected override void OnKeyUp(KeyEventArgs e)
        {
            base.OnKeyUp(e);
        }

        //mnemonics keys
        protected override bool IsInputKey(Keys keyData)
        {
            // Every key except Tab, including Enter and arrows, is treated as an input key. It reaches
            // OnKeyDown instead of being handled as a dialog or navigation key.
            if ((keyData & Keys.KeyCode) == Keys.Tab)
                return false;
            return true;
        }

        #region UI 에 Round 모양 만들기
        private GraphicsPath GetRoundPath(RectangleF Rect, int radius, float width)
        {
            return null;
        }
        #endregion


        protected override void OnLostFocus(EventArgs e)
        {
            base.OnLostFocus(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
        }

        #region "IUIControl_member"

        private void InitializeComponent()
        {
        }

        /// <summary>
        /// Delay before the first auto-repeat tick; OnMouseDown raises 0 or negative values to 1
        /// before using it.
        /// </summary>
        [DefaultValue(0)]
        public int repeatInitialDelayInterval
        {
            get
            {
                return this._repeatInitialDelayInterval;
            }
            set
            {
                this._repeatInitialDelayInterval = value;
            }
        }

        /// <summary>
        /// Setting this updates the live timer at once, so a change applies from the next tick even
        /// during a press. Timer.Interval rejects values below 1.
        /// </summary>
        [DefaultValue(40)]
        public int repeatDelayInterval
        {
            get
            {
                return this._repeatDelayInterval;
            }
            set
            {
                this._repeatDelayInterval = value;
                this.autoClickTimer.Interval = value;
            }
        }

        /// <summary>
        /// Releasing the mouse button stops repetition; only the next mouse down restarts the
        /// timer.
        /// </summary>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);

            //stop timer.
            this.autoClickTimer.Stop();
        }

        /// <summary>
        /// Removing the Tick handler right before adding it keeps exactly one subscription, however
        /// many presses happen. Math.Max guards the interval because Timer.Interval rejects values
        /// below 1 and the default initial delay is 0.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);

            // build timer
            this.autoClickTimer.Tick -= new EventHandler(autoClickTimer_Tick);
            this.autoClickTimer.Tick += new EventHandler(autoClickTimer_Tick);
            this.autoClickTimer.Interval = Math.Max(this.repeatInitialDelayInterval, 1);

            this.autoClickTimer.Start();
        }

        /// <summary>
        /// Leaving the control stops the timer, so dragging out ends repetition even with the
        /// button still held.
        /// </summary>
        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);

            //stop timer.
            this.autoClickTimer.Stop();
        }

        public void showCompleteMessage()
        {
            if (!this.confirmBeforeProcess)
            {
                return;
            }
        }

        public DialogResult askConfirm()
        {
            return DialogResult.OK;
        }

        // for mnemonic
        protected void callOnClick(EventArgs e)
        {
            // Raises Click directly through Button.OnClick, skipping the enabled check, the
            // focusing and the confirmation steps of the override below.
            base.OnClick(e);
        }

        protected override void OnClick(EventArgs e)
        {

            // Returning before base.OnClick means no Click event is raised while disabled.
            if (!this.Enabled)
                return;

            // focus가 없을때 오류발생
            if (this.Parent != null)
            {
                this.Focus();
            }

            // askConfirm returns DialogResult.OK, so in the shown code this check always lets the
            // click through; any other result would cancel it before Click is raised.
            DialogResult ret_value = this.askConfirm();
            if (ret_value != DialogResult.OK)
            {
                return;
            }

            base.OnClick(e);

            // The completion step runs only after the Click handlers have finished.
            if (this.confirmBeforeProcess)
            {
                showCompleteMessage();
            }
        }

        #endregion

        [DefaultValue(null)]
        public override string Text
        {
            get
            {
                return base.Text;
            }
            set
            {
                base.Text = value;
            }
        }



        // method
        private bool _RoundCorner = true;
        public bool RoundCorner
        {
            get { return this._RoundCorner; }
            set { this._RoundCorner = value; }
        }

        private Color _borderColor;
        public Color BorderColor
        {
            get { return _borderColor; }
            set { _borderColor = value; }
        }

        private Color _ClickColor;
        public Color ClickColor
        {
            get { return _ClickColor; }
            set { _ClickColor= value; }
        }



        public void refreshLanguage()
        {
            if (this.resKey == null)
            {
                return;
            }
        }

        // properties
        [DefaultValue(true)]
        public bool pressWhenEnter
        {
            get
            {
                return _pressWhenEnter;
            }
            set
            {
                _pressWhenEnter = value;
            }
        }

        [DefaultValue(true)]
        public bool pressWhenKeyDown
        {
            get
            {
                return _pressWhenKeyDown;
            }
            set
            {
                _pressWhenKeyDown = value;
            }
        }

        [DefaultValue(false)]
        public bool confirmBeforeProcess
        {
            get
            {
                return _confirmBeforeProcess;
            }
            set
            {
                _confirmBeforeProcess = value;
            }
        }

        // imagesize
        public Size imageSize
        {
            get
            {
                return this._imageSize;
            }
            set
            {
                this._imageSize = value;
            }
        }

        [DefaultValue(null)]
        public String imageName
        {
            get 
            {
                return this._imageName;
            }
            set
            {
                this._imageName = value;
            }
        }

        [DefaultValue(null)]
        public String toolTipText
        {
            get
            {
                return this._toolTipText;
            }
            set
            {
                this._toolTipText = value;
            }
        }

        public virtual void initializeUI()
        {
        }

        public virtual void applyAntialiasingText()
        {
            // A zero border width only shows when FlatStyle is Flat, since FlatAppearance applies
            // to that style.
            this.FlatAppearance.BorderSize = 0;
        }


        private int _repeatInitialDelayInterval;
        private int _repeatDelayInterval;
    }
}
