/*
 * A fixed-size, top-most dialog titled SMS History that holds a DataGridView and a DataTable
 * field; window properties are set before InitializeComponent runs.
 */
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Data;

using lib.ui.control;
using lib.util;

namespace lib.ui.control
{
    public class ViewSMSHistory : Form
    {
        private IContainer components;

        private DataGridView dgvHistory;

        private DataTable dtHistory;

        public ViewSMSHistory()
        {
            TopMost = true;
            StartPosition = FormStartPosition.CenterScreen;
            Size = new Size(1350, 430);
            ShowInTaskbar = false;
            MinimizeBox = false;
            MaximizeBox = false;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            Text = "SMS History";

            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
        }

        #region Component Designer generated code
        private void InitializeComponent()
        {
        }
        #endregion

        private void init()
        {
        }

        /// <summary>
        /// Write-only: callers hand in the history table, and with no getter it cannot be read back
        /// through this property.
        /// </summary>
        public DataTable DataSource
        {
            set
            {
            }
        }
    }
}
