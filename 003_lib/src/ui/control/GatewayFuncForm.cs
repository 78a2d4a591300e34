/*
 * A fixed-size, always-on-top dialog for SMS gateway work, with three group boxes. The routing box
 * keeps its rows as UISmsRoutingConfig controls in _listRouting. The report box takes a site and a
 * from/to month and year range. The history box takes a site, a date range and a status. The
 * constructor sets the window properties and stores the API host. It also creates an
 * SMSRoutingManager before InitializeComponent and initContent run, so both are in place for
 * everything the form does afterwards.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.XPath;
using System.Xml.Xsl;

using lib.service;
using lib.info;
using lib.ui.control;

using lib.util;
using System.Data.Odbc;

using System.Data.OracleClient;


using System.Runtime.Remoting;
using System.Data.SqlClient;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using GrapeCity.ActiveReports;
using GrapeCity.ActiveReports.SectionReportModel;
using lib.mq;

namespace lib.ui.control
{
    public class GatewayFuncForm : Form
    {
        private UIPanel panelRouting;
        private UILabel lblDelete;
        private UILabel lblDestination;
        private UILabel lblResend;
        private UILabel lblNotifyCode;
        private UILabel lblCountryCode;
        private UILabel lblSite;

        private PelvodexApiHost _host;

        /// <summary>
        /// Both lists are created with the form, so they are empty rather than null before any
        /// routing is loaded.
        /// </summary>
        private List<String> _listSMS = new List<string>();
        private List<UISmsRoutingConfig> _listRouting = new List<UISmsRoutingConfig>();

        private GroupBox gbConfig;
        private UIButton btnSaveRouting;
        private UIButton btnRefreshRouting;
        private UIButton btnAddRouting;
        private UISmsRoutingConfig smsRoutingConfig;

        private UIButton btnTestRouting;
        private GroupBox gbReport;
        private UILabel uiLabel2;
        private UILabel uiLabel1;
        private System.Windows.Forms.TextBox txtReportSite;
        private ComboBox cbReportFromMonth;
        private ComboBox cbReportFromYear;
        private UIButton btnGetReport;
        private GroupBox gbHistory;
        private UILabel uiLabel6;
        private ComboBox cbHistoryStatus;
        private DateTimePicker dtHistoryToDate;
        private DateTimePicker dtHistoryFromDate;
        private UILabel uiLabel5;
        private UILabel uiLabel4;
        private UILabel uiLabel3;
        private System.Windows.Forms.TextBox txtHistorySite;
        private UIButton btnGetHistory;
        private ComboBox cbReportToMonth;
        private ComboBox cbReportToYear;

        private UILabel uiLabel7;

        private SMSRoutingManager _routingManager;


        public GatewayFuncForm(PelvodexApiHost a_host)
        {
            // Window properties are set before InitializeComponent; FixedDialog with the minimize
            // and maximize boxes off keeps the user from changing the 1080 by 480 size.
            TopMost = true;
            StartPosition = FormStartPosition.CenterScreen;
            Size = new Size(1080, 480);
            ShowInTaskbar = false;
            MinimizeBox = false;
            MaximizeBox = false;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            Text = "SMS Gateway Routing and History";

            this._host = a_host;
            _routingManager = new SMSRoutingManager();

            // InitializeComponent runs before initContent, and both run after _host and
            // _routingManager are assigned.
            InitializeComponent();
            initContent();
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
        }
        #endregion

        private void initContent()
        {
        }

        private void btnTestRouting_Click(object sender, EventArgs e)
        {
        }

        private void btnRefreshRouting_Click(object sender, EventArgs e)
        {
        }

        private void btnAddRouting_Click(object sender, EventArgs e)
        {
        }

        private void btnSaveRouting_Click(object sender, EventArgs e)
        {
        }

        private void btnGetHistory_Click(object sender, EventArgs e)
        {
        }

        private void btnGetReport_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Takes the routing values in the order site, country code, notify code, resend flag,
        /// destination, matching the routing labels other than lblDelete.
        /// </summary>
        private void addRouting(String a_site, String a_countryCode,
                            String a_notifyCode, String a_resendFlag, String a_destination)
        {
        }

        private void refreshRouting()
        {
        }
    }
}
