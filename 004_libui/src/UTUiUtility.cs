using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using GrapeCity.ActiveReports;
using GrapeCity.ActiveReports.Document;
using lib.data;
using lib.info;

namespace lib.ui
{
    public class UDDataType
    {
        public const string IMAGE_FILTER_ALL = "Image files (*.png;*.jpg;*.bmp;*.gif)|*.png;*.jpg;*.bmp;*.gif|All files (*.*)|*.*";
    }

    /// <summary>
    /// A format a report can be exported to: its name and file extension.
    /// </summary>
    public class UDReportExportType
    {
        public readonly string name;
        public readonly string extension;

        public UDReportExportType(string a_name, string a_extension)
        {
            name = a_name;
            extension = a_extension;
        }

        public override string ToString()
        {
            return name;
        }
    }

    public class UTUiUtility
    {
        /// <summary>
        /// Asks where to save the image, offering the file name, and saves it in the format of
        /// the chosen extension.
        /// </summary>
        public static void saveFileFomImage(Image a_image, string a_filename, string a_filter)
        {
            if (a_image == null)
                return;
            using (SaveFileDialog _dialog = new SaveFileDialog { FileName = a_filename, Filter = a_filter })
                if (_dialog.ShowDialog() == DialogResult.OK)
                    saveImage(a_image, _dialog.FileName);
        }

        public static void saveImage(Image a_image, string a_file)
        {
            string _ext = Path.GetExtension(a_file).ToLower();
            ImageFormat _format = _ext == ".jpg" || _ext == ".jpeg" ? ImageFormat.Jpeg : _ext == ".bmp" ? ImageFormat.Bmp : _ext == ".gif" ? ImageFormat.Gif : ImageFormat.Png;
            a_image.Save(a_file, _format);
        }
    }

    /// <summary>
    /// Exports of a report document.
    /// </summary>
    public class UTActiveReport
    {
        public static void exportPNG(SectionDocument a_doc, string a_file)
        {
            new GrapeCity.ActiveReports.Export.Image.Section.ImageExport().Export(a_doc, a_file);
        }

        /// <summary>
        /// Writes the document to the file in the format of the export type.
        /// </summary>
        public static void exportReport(SectionDocument a_doc, string a_file, UDReportExportType a_type)
        {
            if (a_file == null)
                return;
            switch (a_type.extension)
            {
                case ".png": exportPNG(a_doc, a_file); break;
                case ".pdf": new GrapeCity.ActiveReports.Export.Pdf.Section.PdfExport().Export(a_doc, a_file); break;
                case ".rtf": new GrapeCity.ActiveReports.Export.Word.Section.RtfExport().Export(a_doc, a_file); break;
                case ".xls": new GrapeCity.ActiveReports.Export.Excel.Section.XlsExport().Export(a_doc, a_file); break;
                default: File.WriteAllText(a_file, a_doc.Text); break;
            }
        }

        public static void exportExcelDRANONO(SectionDocument a_doc, string a_file, UDReportExportType a_type)
        {
            exportReport(a_doc, a_file, new UDReportExportType(a_type.name, ".xls"));
        }
    }

    public class FormParam
    {
        public const string ACF_P = "ACF_P";
    }

    /// <summary>
    /// The parameters of a screen's request, and what it fetches with them: a report runs on
    /// the rows of the SQL key and comes back as the bytes of its document.
    /// </summary>
    public class ProcessParameter : ParameterRow
    {
        public object fetch(string a_sql_key, Type a_type, ReportParam a_report_param)
        {
            ReportData _data = new ReportData();
            using (MemoryStream _stream = new MemoryStream())
            {
                UIActiveReport.getDocument(a_report_param, ClientInfo.CurrentDBEngine.retrieveTable(a_sql_key, this)).Save(_stream);
                _data.file_data = _stream.ToArray();
            }
            return _data;
        }
    }

    /// <summary>
    /// Fills a screen's data set with the rows of the SQL key its list is read by: the
    /// request's function.
    /// </summary>
    public class DataModule
    {
        public void prepareDataSetData(ProcessParameter a_param, DataSet a_dataset, string a_mode)
        {
            foreach (DataTable _table in a_dataset.Tables)
                _table.Merge(ClientInfo.CurrentDBEngine.retrieveTable(a_param.getString("func_code"), a_param), false, MissingSchemaAction.Ignore);
        }
    }

    public class UIDataFactory
    {
        public static ParameterRow getParameter()
        {
            return new ProcessParameter();
        }

        public static DataModule getDataModule()
        {
            return new DataModule();
        }
    }
}
