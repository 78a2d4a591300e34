#pragma warning disable 1591

using System;
using System.Data;
using System.IO;
using System.Collections;


using lib.data;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using lib.message;

#pragma warning restore 1591

namespace lib.util
{
    /// <summary>
    /// task_view_if_import
    /// </summary>
    public class UploadInterfaceFile
    {
        /// <summary>
        /// Go Upload
        /// </summary>
        /// <param name="a_table">template to re-format</param>
        /// <param name="a_file">upload file absolute path</param>
        /// <param name="a_cur_user">current user code</param>
        /// <param name="a_zip_file_name">Collection FileNames of files to zip</param>
        public static void GoUpload(DataTable a_table, string a_file, string a_cur_user, string[] a_zip_file_name)
        {
        }

        /// <summary>
        /// Run upload stored procedure within an encrypted stream
        /// </summary>
        /// <param name="a_row">process row</param>
        /// <param name="a_host">Host Domain Name</param>
        /// <param name="a_port">Host Port ID</param>
        private static void runUploadStoredProc(DataRow a_row, string a_host, int a_port)
        {
        }

        /// <summary>
        /// Creat logSeq based on file info
        /// </summary>
        /// <param name="a_row">process row</param>
        /// <param name="l_key_name">key name</param>
        private static void LogUploadOrProcess(DataRow a_row, string l_key_name)
        {
        }

        /// <summary>
        /// Save logfile to table Record in UploadLog_DETAIL table
        /// </summary>
        /// <param name="a_row">process row</param>
        /// <param name="a_action">upload or process</param>
        private static void LogUploadDetails(DataRow a_row, string a_action)
        {
        }

        /// <summary>
        /// Load excel to datatable
        /// </summary>
        /// <param name="a_dataset">Object Excel DataReader content</param>
        /// <param name="a_xml">xml content</param>
        private static void LoadFiles(DataSet a_dataset, string a_xml)
        {
        }

        /// <summary>
        /// Get File
        /// </summary>
        /// <param name="a_xml">xml content</param>
        /// <returns>list of files</returns>
        public static string[] GetFiles(string a_xml)
        {
            return null;
        }

        /// <summary>
        /// Convert file name
        /// </summary>
        /// <param name="a_file">file</param>
        /// <param name="a_param_table">param Table</param>
        /// <param name="a_time">file effective time</param>
        /// <returns>actual file path</returns>
        private static string ConvertFileName(string a_file, DataTable a_param_table, DateTime a_time)
        {
            return null;
        }

        /// <summary>
        /// Get file dictionary
        /// </summary>
        /// <param name="a_param_table">param table</param>
        /// <param name="a_start_time">start time</param>
        /// <returns>file dictionary</returns>
        private static IDictionary GetAutoFileDict(DataTable a_param_table, DateTime a_start_time)
        {
            return null;
        }

        /// <summary>
        /// Get Zipped File names
        /// </summary>
        /// <returns>Collection FileNames of files to zip</returns>
        private static string[] GetZippedFileNames(string a_file)
        {
            return null;
        }

        /// <summary>
        /// Get FileInfo
        /// </summary>
        /// <returns>FileInfo</returns>
        private static FileInfo GetFileInfo(string a_file)
        {
            return null;
        }

        /// <summary>
        /// Get Import Param
        /// </summary>
        /// <params name="a_seq">sequence</params>
        /// <returns>Datatable</returns>
        private static DataTable GetImportParam(string a_seq)
        {
            return null;
        }

        /// <summary>
        /// Delete file in path
        /// </summary>
        /// <params name="l_path">full path</params>
        private static void DeleteFile(string l_path)
        {
        }
    }
}
