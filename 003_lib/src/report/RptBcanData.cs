/*
 * Declares a report class built on the GrapeCity ActiveReports SectionReport model. Its fields
 * hold a report header, page header, detail, page footer and report footer, plus the labels, text
 * boxes and lines placed in them. The constructor runs InitializeComponent. Three private handlers
 * use the EventHandler signature for the report's start event, the detail section's format event
 * and a group section's format event.
 */
using System;
using System.ComponentModel;
using GrapeCity.ActiveReports;
using GrapeCity.ActiveReports.Document.Section;
using GrapeCity.ActiveReports.SectionReportModel;

namespace lib.report
{
    /// <summary>
    /// Derives from SectionReport, so the ActiveReports engine drives it: it raises ReportStart
    /// once, then formats the sections in turn as it reads records.
    /// </summary>
    public class RptBcanData : GrapeCity.ActiveReports.SectionReport
    {
        /// <summary>
        /// Each tb-prefixed TextBox and label-prefixed Label is a control field; the GrapeCity
        /// types are written fully qualified even though their namespaces are imported above.
        /// </summary>
        private GrapeCity.ActiveReports.SectionReportModel.TextBox tbItemId;
        private GrapeCity.ActiveReports.SectionReportModel.Label labelTransDate;
        private GrapeCity.ActiveReports.SectionReportModel.Label labelorgCEBCAN;
        private GrapeCity.ActiveReports.SectionReportModel.Label labelCEBCAN;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox tbGenReportDate;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox tbNeedReportToHKEX;
        private GrapeCity.ActiveReports.SectionReportModel.Label labelCreateDate;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox tbToCENo;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox tbProductCode;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox tbCreateDate;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox tbFirmId;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox tbTranDate;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox tbQty;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox tbErrorCEBcan;
        private GrapeCity.ActiveReports.SectionReportModel.Line line3;
        private GrapeCity.ActiveReports.SectionReportModel.Label labelitemNo;
        private GrapeCity.ActiveReports.SectionReportModel.Label labelQty;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox tbBSFlag;
        private GrapeCity.ActiveReports.SectionReportModel.Label labelexcFirmID;
        private GrapeCity.ActiveReports.SectionReportModel.Label labeltoCEBCAN;
        private GrapeCity.ActiveReports.SectionReportModel.Label labeltradeID;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox tbReportType;
        private GrapeCity.ActiveReports.SectionReportModel.Label labelgenRptDate;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox tbCEBcan;
        private GrapeCity.ActiveReports.SectionReportModel.Label labeltoHKEX;
        private GrapeCity.ActiveReports.SectionReportModel.Label labelBCEBCAN;
        private GrapeCity.ActiveReports.SectionReportModel.Label labelabbrBSFlag;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox tbOrderId;
        /// <summary>
        /// The five section fields follow the band order ActiveReports prints: report header once,
        /// page header per page, detail per record, page footer per page, report footer once.
        /// </summary>
        private GrapeCity.ActiveReports.SectionReportModel.ReportHeader ReportHeader;
        private GrapeCity.ActiveReports.SectionReportModel.PageHeader PageHeader;
        private GrapeCity.ActiveReports.SectionReportModel.Label labeltoCE;
        private GrapeCity.ActiveReports.SectionReportModel.Label LabelStockCode;
        private GrapeCity.ActiveReports.SectionReportModel.Label LabelbsFlag;
        private GrapeCity.ActiveReports.SectionReportModel.Line Line1;
        private GrapeCity.ActiveReports.SectionReportModel.Label LabelPrice;
        private GrapeCity.ActiveReports.SectionReportModel.Detail Detail;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox tbPrice;
        private GrapeCity.ActiveReports.SectionReportModel.PageFooter PageFooter;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtTotalPage;
        private GrapeCity.ActiveReports.SectionReportModel.Label Label16;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtPage;
        private GrapeCity.ActiveReports.SectionReportModel.Label Label15;
        private GrapeCity.ActiveReports.SectionReportModel.Line Line2;
        private GrapeCity.ActiveReports.SectionReportModel.ReportFooter ReportFooter;

        /// <summary>
        /// Construction only calls InitializeComponent, so whatever that method sets up is in place
        /// before a caller runs the report.
        /// </summary>
        public RptBcanData()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }


        #region ActiveReports Designer generated code

        /// <summary>
        /// NoInlining stops the JIT from inlining this method, so it keeps its own stack frame; the
        /// same attribute sits on each method in this class.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void InitializeComponent()
        {
        }

        #endregion

        #region Report Event
        /// <summary>
        /// ReportStart is raised once per run, before any section is formatted, so setup that must
        /// come before all rows goes here.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void RptBcanData_ReportStart(object sender, EventArgs eArgs)
        {
        }
        #endregion

        /// <summary>
        /// The detail section's Format event fires for each record after its fields are bound and
        /// before the section is rendered, so per-row changes to controls such as tbQty or tbPrice
        /// go here.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void Detail_Format(object sender, EventArgs eArgs)
        {
        }

        /// <summary>
        /// Being private, this handler can only be attached to an event from inside this class.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void grpGroupKey_Format(object sender, EventArgs e)
        {
        }

    }
}
