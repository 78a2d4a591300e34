/*
 * Previews, prints and exports ActiveReports documents through an embedded Viewer. The static
 * showReport overloads get report bytes from a file, a ReportData or a query keyed by a
 * ReportParam. They create a form through UIFormFactory under "appform.ViewReportPreview", cast it
 * to this class, load the bytes into the viewer's document and dock the form either full screen or
 * as the active document. printReport loads the same way but prints instead of showing. Static
 * exportReport picks an exporter from a file extension, while the instance export methods use the
 * entry chosen from exportFileFormats by excelBtnIndex.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using lib.info;
using lib.data;
using lib.ui.control;
using GrapeCity.ActiveReports;
using GrapeCity.ActiveReports.Viewer.Win;
using lib.ui.form;

namespace lib.ui.appform {
	public class UIViewReportPreviewZENTEDEX : UIFunctionFormView {
		/// <summary>
		/// Holds UDReportExportType entries in the order init adds them, and the instance export
		/// methods read one entry by position.
		/// </summary>
		protected  IList                exportFileFormats;

		public     Viewer               viewer;
		private    SaveFileDialog       saveFileDialog;
		/// <summary>
		/// Position in exportFileFormats used by both instance export methods. As an int field it
		/// starts at 0, which selects the first entry init adds.
		/// </summary>
		private    int                  excelBtnIndex;

		private    System.ComponentModel.Container components = null;

		public    UIViewReportPreviewZENTEDEX() : base() {
			this.InitializeComponent();
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing ) {
			if ( disposing ) {
				if ( components != null ) {
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#region Component Designer generated code

		private void InitializeComponent() {
			this.exportFileFormats = new System.Collections.ArrayList();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(UIViewReportPreviewZENTEDEX));
			this.viewer = new GrapeCity.ActiveReports.Viewer.Win.Viewer();
			this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
			this.SuspendLayout();
			// 
			// viewer
			// 
			this.viewer.Dock = System.Windows.Forms.DockStyle.Fill;
			this.viewer.Location = new System.Drawing.Point(0, 0);
			this.viewer.ShowParameterPanel = false;
			this.viewer.Name = "viewer";
			this.viewer.Size = new System.Drawing.Size(504, 586);
			this.viewer.TabIndex = 0;
			// 
			// UIViewReportPreviewZENTEDEX
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 15);
			this.BackColor = System.Drawing.SystemColors.Control;
			this.ClientSize = new System.Drawing.Size(504, 586);
			this.Controls.Add(this.viewer);
			this.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(1)));
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$Icon")));
			this.Name = "UIViewReportPreviewZENTEDEX";
			this.Load += new System.EventHandler(this.UIViewReportPreviewZENTEDEX_Load);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Builds the export list. A PNG entry is added only when the configured value equals the
		/// fixed string, and the finally block then appends five more whether or not the lookup
		/// throws. With PNG present the list is PNG, Word RTF, DRANONO Excel, Excel, PDF, TEXT, so
		/// index 0 means PNG; without it, index 0 means Word RTF.
		/// </summary>
		private void init() {
			this.Text = "Report Viewer";

			try {
				string filePathId = EIProperties.getByteArrayVal( "file.path.image.id" );
				if (filePathId == "ISO-8859-1") {
					this.exportFileFormats.Add( new UDReportExportType("Image (PNG)", ".png") );
				}
			} catch (Exception) {
				// A failed lookup is only written to the console, and the finally block still adds
				// the remaining entries.
				UIViewReportPreviewZENTEDEX.debugOut("Not in kdfs..less a priority for kist, TODO:ZENTEDEX.1");
			} finally {
				this.exportFileFormats.Add( new UDReportExportType("Word RTF", ".rtf") );
				this.exportFileFormats.Add( new UDReportExportType("DRANONO Excel", ".xls"));				
				this.exportFileFormats.Add( new UDReportExportType("Excel", ".xls") );
				this.exportFileFormats.Add( new UDReportExportType("PDF", ".pdf" ));

				this.exportFileFormats.Add( new UDReportExportType("TEXT", ".txt") );
			}			
		}

		/// <summary>
		/// a_msg is used as a String.Format pattern, so literal braces in it must be doubled, and a
		/// null a_msg throws on ToString.
		/// </summary>
		private static void debugOut( object a_msg, params object[] a_param ) {
			Console.WriteLine( String.Format( a_msg.ToString(), a_param ));
		}
		#region Static Methods
		/// <summary>
		/// print report ke default printer
		/// </summary>
		/// <param name="a_param"></param>
		public static void printReport( ReportParam a_param ) {
			// The form is created and filled but never docked, so printing happens without a
			// preview.
			UIViewReportPreviewZENTEDEX l_panel = (UIViewReportPreviewZENTEDEX)UIFormFactory.instantiateForm( "appform.ViewReportPreview" );

			l_panel.retrieveReport( a_param );
			l_panel.viewer.Print();
		}

		public static void showReport( UIActiveReport a_report, ReportParam a_param ) {
			UIViewReportPreviewZENTEDEX.showReport( a_report.getReportData( a_param ));
		}

		/// <summary>
		/// baca file dari file name dan tampilkan hasilnya..
		/// </summary>
		/// <param name="a_file_name"></param>
		public static void showReport( string a_file_name ) {
			// The whole file is read into memory in one call. Because the stream length is cast to
			// int, the file must fit in an int-sized byte array.
			BinaryReader l_file = new BinaryReader( new System.IO.FileStream( a_file_name, System.IO.FileMode.Open ));
			byte[] l_data = l_file.ReadBytes( (int)l_file.BaseStream.Length );
			UIViewReportPreviewZENTEDEX l_panel = (UIViewReportPreviewZENTEDEX)UIFormFactory.instantiateForm( "appform.ViewReportPreview" );

			l_file.Close();
			UIViewReportPreviewZENTEDEX.showReport( l_panel, l_data );
		}

		private static void showReport( UIViewReportPreviewZENTEDEX a_panel, byte[] a_report ) {
			UIViewReportPreviewZENTEDEX.showReport( a_panel, a_report, true );
		}

		private static void showReport( UIViewReportPreviewZENTEDEX a_panel, byte[] a_report, bool a_full_screen ) {
			// A null panel is ignored, and nothing is loaded or shown.
			if ( a_panel != null ) {
				a_panel.viewer.Document.LoadFrom( new System.IO.MemoryStream( a_report ));

				if ( a_full_screen == true ) {
					DockingSite.showView( a_panel, UIViewController.VIEW_POSITION_FULL_SCREEN );
				}
				else {
					DockingSite.showView( a_panel, UIViewController.VIEW_POSITION_DOCUMENT_ACTIVE );
	 			}
			}
		}
		

		/// <summary>
		/// dari ReportData ...
		/// </summary>
		/// <param name="a_data"></param>
		public static void showReport( ReportData a_data ) {
			// Nothing is created when the data or its file bytes are null, so a fetch that returns
			// null shows no form.
			if (a_data != null && a_data.file_data != null) {
				UIViewReportPreviewZENTEDEX l_panel = (UIViewReportPreviewZENTEDEX)UIFormFactory.instantiateForm( "appform.ViewReportPreview" );

				UIViewReportPreviewZENTEDEX.showReport( l_panel, a_data.file_data );
			}
		}

		public static void showReport( ReportParam a_report_param ) {
			string l_sqlkey    = a_report_param.m_report_sql  ;
			string l_paramname = a_report_param.m_report_param;
			string l_reportkey = a_report_param.m_report_name ;
			
			// All three keys must be set, even though only the SQL key and the ReportParam itself
			// reach the fetch. If any key is null, the call does nothing.
			if (l_sqlkey != null && l_reportkey != null && l_paramname != null) {
				UIViewReportPreviewZENTEDEX.showReport( UIViewReportPreviewZENTEDEX.getReportData( l_sqlkey, null, a_report_param ));
			}
		}

		public static ReportData getReportData( ReportParam a_report_param ) {
			string l_sqlkey    = a_report_param.m_report_sql  ;
			string l_paramname = a_report_param.m_report_param;
			string l_reportkey = a_report_param.m_report_name ;
			
			if (l_sqlkey != null && l_reportkey != null && l_paramname != null) {
				return UIViewReportPreviewZENTEDEX.getReportData( l_sqlkey, null, a_report_param );
			}

			// A missing key yields null, which the ReportData overload of showReport then ignores.
			return null;
		}
		
		/// <summary>
		/// a_sqlkey > data query untuk report
		/// </summary>
		/// <param name="a_sqlkey"></param>
		public static ReportData getReportData( string a_sqlkey, ParameterRow a_param, ReportParam a_report_param ) {
			// Fetches the report through a fresh parameter object, copying a_param's values in
			// first when it is given. Both ReportParam wrappers in this class pass null here.
			ProcessParameter        l_params = (ProcessParameter)UIDataFactory.getParameter();

			if (a_param != null) {
				debugOut( "settings up [{0}] with params [{1}]", a_sqlkey, a_param );
				a_param.copyTo( l_params );
			}
			return (ReportData)l_params.fetch( a_sqlkey, typeof(ReportData), a_report_param );
		}

		/// <summary>
		/// Loads the bytes into this form's viewer without showing or docking the form.
		/// </summary>
		public void retrieveReport( byte[] a_data ) {
			this.viewer.Document.LoadFrom( new System.IO.MemoryStream( a_data ));
		}
		#endregion
		/// <summary>
		/// Uses the same three-key check as the static overloads. When a key is missing, the viewer
		/// keeps the document it already has.
		/// </summary>
		public void retrieveReport( ReportParam a_report_param ) {
			string l_sqlkey    = a_report_param.m_report_sql  ;
			string l_paramname = a_report_param.m_report_param;
			string l_reportkey = a_report_param.m_report_name ;
			
			if ( l_sqlkey != null 
				&& l_reportkey != null
				&& l_paramname != null)
				this.retrieveReport( l_sqlkey, null, a_report_param );
		}
		/// <summary>
		/// a_sqlkey > data query untuk report
		/// </summary>
		/// <param name="a_sqlkey"></param>
		public void retrieveReport( string a_sqlkey, ParameterRow a_param, ReportParam a_report_param ) {
			ProcessParameter        l_params        = (ProcessParameter)UIDataFactory.getParameter();
			ReportData              l_report        ;

			if (a_param != null) {
				debugOut( "settings up [{0}] with params [{1}]", a_sqlkey, a_param );
				a_param.copyTo( l_params );
			}
			else {
				debugOut( "query => {0}", a_sqlkey );
			}
			// If fetch returns null, the next line throws NullReferenceException when it reads
			// file_data.
			l_report = (ReportData)l_params.fetch( a_sqlkey, typeof(ReportData), a_report_param );
			this.viewer.Document.LoadFrom( new System.IO.MemoryStream( l_report.file_data ));
		}

		public static void exportReport( ReportParam a_param, string a_file, string a_export_format ) {
			GrapeCity.ActiveReports.Document.SectionDocument l_doc = (GrapeCity.ActiveReports.Document.SectionDocument)UIActiveReport.getDocument( a_param );
			// A null document from getDocument means no file is written.
			if (l_doc != null) {	// siapkan exportnya
				UIViewReportPreviewZENTEDEX.exportReport( l_doc, a_file, a_export_format );
			}
		}

		private static void exportReport( GrapeCity.ActiveReports.Document.SectionDocument a_doc, string a_file, string a_export_format ) {
			// The format is compared with case-sensitive Equals against four extensions. Any other
			// value, such as ".xls", ".txt" or ".PDF", falls through to the Excel exporter.
			if (a_export_format.Equals( ".png" )) {
				UTActiveReport.exportPNG( a_doc, a_file );
			}
			else if (a_export_format.Equals( ".pdf" )) {
				GrapeCity.ActiveReports.Document.SectionDocument l_doc = (GrapeCity.ActiveReports.Document.SectionDocument)a_doc;
				if (l_doc != null) l_doc.Run();	// kalau bawa dokumen yang belum keluar...
				GrapeCity.ActiveReports.Export.Pdf.Section.PdfExport l_exp = new GrapeCity.ActiveReports.Export.Pdf.Section.PdfExport();
				l_exp.Export( l_doc, a_file );
			}
			else if (a_export_format.Equals( ".rtf" )) {
				GrapeCity.ActiveReports.Document.SectionDocument l_doc = (GrapeCity.ActiveReports.Document.SectionDocument)a_doc;
				if (l_doc != null) l_doc.Run();	// kalau bawa dokumen yang belum keluar...
				GrapeCity.ActiveReports.Export.Word.Section.RtfExport l_exp = new GrapeCity.ActiveReports.Export.Word.Section.RtfExport();
				l_exp.Export( l_doc, a_file );
			}
			else if (a_export_format.Equals( ".xml" )) {
				GrapeCity.ActiveReports.Document.SectionDocument l_doc = (GrapeCity.ActiveReports.Document.SectionDocument)a_doc;
				if (l_doc != null) l_doc.Run();	// kalau bawa dokumen yang belum keluar...
				GrapeCity.ActiveReports.Export.Xml.Section.XmlExport l_exp = new GrapeCity.ActiveReports.Export.Xml.Section.XmlExport();
				l_exp.Export( l_doc, a_file );
			}
			else {
				// The Excel branch exports a_doc as passed, without calling Run first.
				GrapeCity.ActiveReports.Export.Excel.Section.XlsExport l_exp = new GrapeCity.ActiveReports.Export.Excel.Section.XlsExport();
				l_exp.Export( a_doc, a_file );
			}
		}

		private void exportReport() {
			// Exports the viewer's current document to the path from file() in the format at
			// excelBtnIndex. For example, index 0 is PNG when init added the PNG entry.
			UTActiveReport.exportReport( this.viewer.Document, this.file(), (UDReportExportType)this.exportFileFormats[this.excelBtnIndex] );
		}

		private void exportExcelDRANONO() {
			UTActiveReport.exportExcelDRANONO(this.viewer.Document, this.file(), (UDReportExportType)this.exportFileFormats[this.excelBtnIndex]);
		}

		private void UIViewReportPreviewZENTEDEX_Load( object sender, EventArgs e) {
		}
	}
}
