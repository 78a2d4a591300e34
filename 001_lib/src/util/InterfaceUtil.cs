#pragma warning disable 1591

using System.Data;
using System.IO;
using System.IO.Compression;


#pragma warning restore 1591

namespace lib.util {
	/// <summary>
	/// task_view_if_export
	/// </summary>
	public class InterfaceUtil {
		/// <summary>
		/// Get Zipped File names
		/// </summary>
		/// <returns>Collection FileNames of files to zip</returns>
		public static string[] getZippedFileNames(string a_file) {
			return null;
		}

		/// <summary>
		/// Get File Info
		/// </summary>
		/// <returns>FileInfo</returns>
		public static FileInfo getFileInfo(string a_file) {
			return null;
		}

		/// <summary>
		/// Get Param Row
		/// </summary>
		/// <param name="a_info">FileInfo</param>
		/// <param name="a_row">DataRow</param>
		/// <returns>ParameterRow</returns>
		public static lib.data.ParameterRow getParamRow(FileInfo a_info, DataRow a_row) {
			return null;
		}
	}
}
