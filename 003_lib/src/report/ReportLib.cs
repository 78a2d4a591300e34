/*
 * Static helpers that act on ActiveReports control collections and text boxes, plus a class that
 * holds a DataSet table with per-key sub-tables. As shown, findReportControlsByTag and getTable
 * return null for any input, and the other methods and the constructor have empty bodies.
 */
using System.Data;
using System.Collections;
using lib.util;
using GrapeCity.ActiveReports;
using GrapeCity.ActiveReports.Document.Section;
using GrapeCity.ActiveReports.SectionReportModel;

namespace lib.report
{
	// ReportLib
	public class ReportLib
	{
		public static IList findReportControlsByTag( ControlCollection a_controls, string a_tag )
		{
			// Null comes back for every control collection and tag, so a caller must test for null
			// before iterating the result.
			return null;
		}
		
		public static void translateReportortControlsFromBig5ToGbByTag( ControlCollection a_controls, string a_tag )
		{
		}
		
		public static void setReportControlsVisible( ControlCollection a_controls, string a_tag, bool a_enabled )
		{
		}
		
		public static void resizeTextBox( TextBox a_txt, Page a_page, string a_str )
		{
		}
	}
	
	// ReportDataTableInfo
	public class ReportDataTableInfo
	{
		private IDictionary subTables;
		private DataTable srcTable;
		private string tableName;
		
		public ReportDataTableInfo( DataSet a_dataset, string a_tablename, string a_key_field ) 
		{
		}
		
		/// <summary>
		/// The key is not read, so every key, including null, gives back null.
		/// </summary>
		public DataTable getTable( string a_key ) 
		{
			return null;
		}
	}
}
