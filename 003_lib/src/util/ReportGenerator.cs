/*
 * Static helpers for GrapeCity ActiveReports section reports driven by a ReportParam.
 * createAndInitReport makes a new UIActiveReport and hands it to initReport, which creates an
 * instance of the param's report class through TypeHelper and sets it as the wrapped report. The
 * report scheduler calls createAndInitReport and isStaticFormatReport when it exports.
 * ReportPostProcessingInfo carries insertPage, insertPages and insertPagesList as public fields.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.Web;
using System.Web.UI;
using System.Windows.Forms;


using lib.info;
using lib.service;
using GrapeCity.ActiveReports;
using GrapeCity.ActiveReports.Export.Html;
using GrapeCity.ActiveReports.Export.Pdf;
using GrapeCity.ActiveReports.Export.Word;
using GrapeCity.ActiveReports.Export.Word.Section;
using GrapeCity.ActiveReports.Export.Xml;
using GrapeCity.ActiveReports.Export.Excel;
using GrapeCity.ActiveReports.SectionReportModel;

namespace lib.util
{
    public class ReportGenerator
    {
        public static void showReport(HttpResponse a_response, ReportParam a_param)
        {
        }

        public static UIActiveReport createAndInitReport(ReportParam a_param)
        {
            UIActiveReport rpt = new UIActiveReport();
            initReport(rpt, a_param);

            return rpt;
        }

        /// <summary>
        /// Gives the report the section report of the parameter's report class.
        /// </summary>
        public static void initReport(UIActiveReport a_report, ReportParam a_param)
        {
            // The class is created with an empty argument array; the cast throws
            // InvalidCastException if the created object is not a SectionReport.
            a_report.setReport((SectionReport)TypeHelper.CreateInstance(a_param.getReportClass(), new object[0]));
        }

        public static void initBilingualHeader(UIActiveReport a_report, ReportParam a_param)
        {
        }

        private static void debugOut(Object a_msg, params Object[] a_param)
        {
        }

        public static int getReportRowCount(ReportParam a_param)
        {
            return 0;
        }

        public static byte[] exportReport(ReportParam a_param)
        {
            return null;
        }

        public static bool isStaticFormatReport(String a_class_name)
        {
            // Returns true for every class name, so the scheduler's exportReport always takes its
            // static-format branch.
            return true;
        }
    }

    public class ReportPostProcessingInfo
    {
        public System.Collections.IList insertPagesList;
        public GrapeCity.ActiveReports.Document.Section.Page insertPage;
        public GrapeCity.ActiveReports.Document.Section.PagesCollection insertPages;
    }
}
