using System;
using System.Data;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using lib.data;
using lib.info;
using lib.security;
using lib.util;

namespace lib.service
{
	/// <summary>
	/// File and report operations all return null, zero or nothing, so callers must check every
	/// result for null.
	/// </summary>
	public class ReportService : IReportService, IService
	{
		private ReportScheduler reportScheduler;
		private FileInterfaceScheduler fileInterfaceScheduler;
		private QuataDorSftpConfigList quataDorSftpConfigList;
		private BankSecuritiesMessageAdapter msgAdapter;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public ReportService()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void connectServerService()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public ReportData getReport(String a_sqlkey, ParameterRow a_param_row, ReportParam a_param)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public ReportData getReport(ReportParam a_param)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public ReportData generateReportToFile(ReportParam a_param, String a_filename)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private ReportData constructReport(ReportParam a_param)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private int getReportRowCount(ReportParam a_param)
		{
			// The row count is always zero.
			return 0;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private int getmaxrec(String func_key, int max_rec)
		{
			// Returns zero for any key, ignoring max_rec.
			return 0;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private bool isNoData(ReportParam a_param)
		{
			// Always true, so every report is treated as having no data.
			return true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void debugOut(object a_msg, params object[] a_param)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private String getReportPath(String a_report_key)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void checkAccessSystemDir(String a_file, params String[] a_sysdirs)
		{
		}
		
		/// <summary>
		/// Returns the contents of the file in a byte buffer.
		/// </summary>
        	/// <param name="a_sftpPath">the filepath of the file to be downloaded.</param>
        	/// <returns>The contents of the file in a byte array.</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public Byte[] getBcanFileFromSftp(String a_sftpPath)
		{
			// Returns null for any path, not an empty array.
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void uploadFile(Byte[] a_data, String a_tempfile_type, String a_dest_filename)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public String[] getDirectories(String a_path, String a_pattern)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public String[] getFiles(String a_path, String a_pattern)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public Byte[] findFirstFile(params String[] a_filenames)
		{
			// Returns null even when several names are given.
			return null;
		}
		
		/// <summary>
		/// Upload file contents to be exported into filepath in SFTP.
		/// </summary>
        	/// <param name="a_file_data">the file contents of the file to be exported.</param>
        	/// <param name="l_ftp_file_name">the filepath of the file in SFTP that will be created.</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void exportBcanFileToSftp(byte[] a_file_data, string l_ftp_file_name)
		{
		}

		/// <summary>
		/// Both password and private-key credentials are accepted, but no file is written with
		/// either.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void exportFileToSftp(byte[] a_file_data, string l_ftp_file_name,
										string l_sftpUsername, string l_sftpPassword,
										string a_host, string l_sftpPort,
										string l_sftpPrivateKeyFilePath,
										string l_sftpPrivateKeyFilePassPhrase,
										string l_sftphostUp)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public Byte[] getFileFromSftp(String a_sftpPath, string l_ftp_file_name,
										string l_sftpUsername, string l_sftpPassword,
										string a_host, string l_sftpPort,
										string l_sftpPrivateKeyFilePath,
										string l_sftpPrivateKeyFilePassPhrase,
										string l_sftphostDown)
		{
			// Returns null whatever host or credentials are given.
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public Byte[] downloadFile(String a_tempfile_type, String a_filename)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void addFoxVariable(DataTable a_param, String a_var, Object a_value)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public String runFoxScript(String a_command, ParameterRow a_param)
		{
			// Returns null for any command.
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public String runInterfaceScript(String a_command, ParameterRow a_info)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void runAdhocReportSchedule(String a_schedule_id)
		{
		}
		
		/// <summary>
		/// Returns all directories from the server's file system.
		/// </summary>
        /// <param name="a_path">the filepath for searching directories to be returned.</param>
        /// <returns>The string filepaths of the directories in the given path in the server's file system.</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public String[] getServerDirectories(String a_path, String a_pattern)
		{
			// Returns null, not an empty array, for any path or pattern.
			return null;
		}
		
		/// <summary>
		/// Returns all files from the server's file system.
		/// </summary>
        /// <param name="a_path">the filepath for searching files to be returned.</param>
        /// <returns>The string filepaths of the files in the given path in the server's file system.</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public String[] getServerFiles(String a_path, String a_pattern)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public String getServerInterfaceDirectory(String a_Interface_type, String a_yyyymmdd)
		{
			return null;
		}
		
		/// <summary>
		/// Returns the data contents of the file in the server's file system.
		/// </summary>
        /// <param name="a_path">the filepath for searching files to be returned.</param>
        /// <returns>The data contents of the file in the server's file system.</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public Byte[] downloadServerFile(String a_path, String a_filename)
		{
			// Returns null for any path and file name.
			return null;
		}
	}
}
