// Stand-in for GrapeCity ActiveReports (section reports, their sections and controls, the
// document, the viewer and the exports). It renders nothing: Run() fills the document with the
// rows of DataSource as text lines, and each export writes that text.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Text;
using GrapeCity.ActiveReports.Document;
using GrapeCity.ActiveReports.SectionReportModel;

namespace GrapeCity.ActiveReports
{
    public class SectionReport : Component
    {
        public event EventHandler ReportStart;
        public event EventHandler ReportEnd;

        public object DataSource;
        public string DataMember;
        public string Name;
        public SectionDocument Document = new SectionDocument();
        public SectionCollection Sections = new SectionCollection();
        public PageSettings PageSettings = new PageSettings();
        public float PrintWidth;

        public void Run()
        {
            Run(false);
        }

        /// <summary>
        /// Unlike ActiveReports, which lays out the sections record by record over as many pages as
        /// needed and raises their Format events, this stub adds one page of tab-separated column
        /// names and row values and raises only ReportStart and ReportEnd; Sections, PageSettings
        /// and PrintWidth are ignored.
        /// </summary>
        public void Run(bool a_keep_pages)
        {
            if (ReportStart != null)
                ReportStart(this, EventArgs.Empty);
            if (!a_keep_pages)
                Document.Pages.Clear();
            Document.Pages.Add(new Document.Section.Page(render()));
            if (ReportEnd != null)
                ReportEnd(this, EventArgs.Empty);
        }

        private string render()
        {
            StringBuilder _text = new StringBuilder();
            DataTable _table = DataSource as DataTable;
            if (DataSource is DataSet _set)
                _table = String.IsNullOrEmpty(DataMember) ? (_set.Tables.Count > 0 ? _set.Tables[0] : null) : _set.Tables[DataMember];
            if (DataSource is DataView _view)
                _table = _view.ToTable();
            if (_table != null)
            {
                List<string> _names = new List<string>();
                foreach (DataColumn _col in _table.Columns)
                    _names.Add(_col.ColumnName);
                _text.AppendLine(String.Join("\t", _names));
                foreach (DataRow _row in _table.Rows)
                    _text.AppendLine(String.Join("\t", _row.ItemArray));
            }
            return _text.ToString();
        }
    }

    public class PageSettings
    {
        public System.Drawing.Printing.Margins Margins = new System.Drawing.Printing.Margins();
        public float PaperHeight;
        public float PaperWidth;
    }
}

namespace GrapeCity.ActiveReports.Document
{
    public class SectionDocument
    {
        public Section.PagesCollection Pages = new Section.PagesCollection();

        /// <summary>
        /// The document is already complete after its report ran.
        /// </summary>
        public void Run()
        {
        }

        public string Text
        {
            get
            {
                StringBuilder _text = new StringBuilder();
                foreach (Section.Page _page in Pages)
                    _text.Append(_page.Text);
                return _text.ToString();
            }
        }

        /// <summary>
        /// Writes the pages' text in UTF-8 rather than the RDF document format ActiveReports saves,
        /// so LoadFrom reads back only what this stub wrote, as one page.
        /// </summary>
        public void Save(Stream a_stream)
        {
            byte[] _data = Encoding.UTF8.GetBytes(Text);
            a_stream.Write(_data, 0, _data.Length);
        }

        public void LoadFrom(Stream a_stream)
        {
            Pages.Clear();
            Pages.Add(new Section.Page(new StreamReader(a_stream, Encoding.UTF8).ReadToEnd()));
        }
    }
}

namespace GrapeCity.ActiveReports.Document.Section
{
    public class Page
    {
        public string Text;

        public Page(string a_text)
        {
            Text = a_text;
        }
    }

    public class PagesCollection : List<Page>
    {
    }
}

namespace GrapeCity.ActiveReports.SectionReportModel
{
    public class ARControl
    {
        public string Name;
        public object Tag;
        public bool Visible = true;
        public string DataField;
        public System.Drawing.PointF Location;
        public System.Drawing.SizeF Size;
        public float Left;
        public float Top;
        public float Width;
        public float Height;
    }

    public class Label : ARControl
    {
        public string Text;
    }

    public class TextBox : ARControl
    {
        public string Text;
        public object Value;
        public string OutputFormat;
    }

    public class Line : ARControl
    {
    }

    public class ControlCollection : List<ARControl>
    {
        public void AddRange(ARControl[] a_controls)
        {
            base.AddRange(a_controls);
        }
    }

    public class Section
    {
        public event EventHandler Format;
        public string Name;
        public float Height;
        public bool Visible = true;
        public ControlCollection Controls = new ControlCollection();

        public void raiseFormat()
        {
            if (Format != null)
                Format(this, EventArgs.Empty);
        }
    }

    public class SectionCollection : List<Section>
    {
    }

    public class PageHeader : Section
    {
    }

    public class PageFooter : Section
    {
    }

    public class Detail : Section
    {
    }

    public class ReportHeader : Section
    {
    }

    public class ReportFooter : Section
    {
    }

    public class GroupHeader : Section
    {
        public string DataField;
    }

    public class GroupFooter : Section
    {
    }
}

namespace GrapeCity.ActiveReports.Viewer.Win
{
    public class Viewer : System.Windows.Forms.Control
    {
        public SectionDocument Document = new SectionDocument();

        public bool SwitchToPageNoInput;
        public bool ShowParameterPanel;

        /// <summary>
        /// Only takes the report's document object; unlike the real viewer, the control displays no
        /// pages.
        /// </summary>
        public void LoadDocument(SectionReport a_report)
        {
            Document = a_report.Document;
        }

        /// <summary>
        /// There is no printer behind the stand-in: printing sends nothing.
        /// </summary>
        public void Print()
        {
        }
    }
}

namespace GrapeCity.ActiveReports.Export
{
    /// <summary>
    /// Every export writes the document's text.
    /// </summary>
    public abstract class TextExport
    {
        public void Export(SectionDocument a_doc, string a_file)
        {
            File.WriteAllText(a_file, a_doc.Text, Encoding.UTF8);
        }

        public void Export(SectionDocument a_doc, Stream a_stream)
        {
            a_doc.Save(a_stream);
        }
    }
}

namespace GrapeCity.ActiveReports.Export.Pdf.Section
{
    public class PdfExport : Export.TextExport
    {
    }
}

namespace GrapeCity.ActiveReports.Export.Word.Section
{
    public class RtfExport : Export.TextExport
    {
    }
}

namespace GrapeCity.ActiveReports.Export.Xml.Section
{
    public class XmlExport : Export.TextExport
    {
    }
}

namespace GrapeCity.ActiveReports.Export.Excel.Section
{
    public class XlsExport : Export.TextExport
    {
    }
}

namespace GrapeCity.ActiveReports.Export.Html.Section
{
    public class HtmlExport : Export.TextExport
    {
    }
}

namespace GrapeCity.ActiveReports.Export.Image.Section
{
    public class ImageExport : Export.TextExport
    {
    }
}
