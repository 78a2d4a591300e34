/*
 * Runs a report built from a parameter and writes it to a file in the subclass's format: PDF, RTF
 * (the Doc generator) or XLS, each through one shared instance. The base export runs the report,
 * makes the file's folder, hands the document to the subclass's export, then keeps the run report
 * in a table shared by all three generators, keyed by the file name as given, until release
 * disposes it.
 */
using System.Collections.Generic;
using System.IO;
using GrapeCity.ActiveReports;
using GrapeCity.ActiveReports.Document;
using lib.info;

namespace lib.util
{
    /// <summary>
    /// Runs the report of a parameter and exports it to a file; the run report is kept for its
    /// file until it is released.
    /// </summary>
    public abstract class RptGenerator
    {
        /// <summary>
        /// Shared by every subclass; release must get the same file string export got, since
        /// "a.pdf" and its full path are different keys.
        /// </summary>
        private static Dictionary<string, SectionReport> generated = new Dictionary<string, SectionReport>();

        protected abstract void export(SectionDocument a_document, string a_file);

        public void export(ReportParam a_param, string a_file)
        {
            SectionReport _report = ReportGenerator.createAndInitReport(a_param).getReport();
            _report.Run();
            // The full path comes first, so a bare file name still yields a folder; an existing
            // folder is left as it is.
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(a_file)));
            export(_report.Document, a_file);
            // Kept only after both Run and the export succeed; if either throws, no entry is
            // added.
            lock (generated)
                generated[a_file] = _report;
        }

        public static void release(string a_file)
        {
            SectionReport _report;
            lock (generated)
            {
                if (!generated.TryGetValue(a_file, out _report))
                    return;
                generated.Remove(a_file);
            }
            // Disposed outside the lock; a file with no entry has already returned without effect.
            _report.Dispose();
        }
    }

    public class RptPdfGenerator : RptGenerator
    {
        private static RptPdfGenerator instance = new RptPdfGenerator();

        public static RptPdfGenerator getInstance()
        {
            return instance;
        }

        protected override void export(SectionDocument a_document, string a_file)
        {
            new GrapeCity.ActiveReports.Export.Pdf.Section.PdfExport().Export(a_document, a_file);
        }
    }

    public class RptDocGenerator : RptGenerator
    {
        private static RptDocGenerator instance = new RptDocGenerator();

        public static RptDocGenerator getInstance()
        {
            return instance;
        }

        protected override void export(SectionDocument a_document, string a_file)
        {
            new GrapeCity.ActiveReports.Export.Word.Section.RtfExport().Export(a_document, a_file);
        }
    }

    public class RptXlsGenerator : RptGenerator
    {
        private static RptXlsGenerator instance = new RptXlsGenerator();

        public static RptXlsGenerator getInstance()
        {
            return instance;
        }

        protected override void export(SectionDocument a_document, string a_file)
        {
            new GrapeCity.ActiveReports.Export.Excel.Section.XlsExport().Export(a_document, a_file);
        }
    }
}
