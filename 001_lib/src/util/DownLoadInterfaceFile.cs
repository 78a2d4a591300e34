#pragma warning disable 1591

using System;
using System.Data;
using System.Collections;
using System.Runtime.CompilerServices;

using lib.data;

using System.IO.Compression;
using System.Security.Cryptography;
using lib.message;

#pragma warning restore 1591

namespace lib.util
{
    /// <summary>
    /// task_view_if_export
    /// </summary>
    public class DownLoadInterfaceFile
    {
        /// <summary>
        /// Key naming the export query; static and not readonly, so any assignment here changes it
        /// for every later download in the process.
        /// </summary>
        private static string _sqlExport = "UIViewInterfaceFile.PNSExport";
        /// <summary>
        /// Static flag shared by every caller in the process; starts false until something in this
        /// class sets it.
        /// </summary>
        private static bool _a_isTyphoon = false;

        /// <summary>
        /// Get export
        /// </summary>
        /// <param name="tableExport">table export</param>
        /// <param name="l_files">file names</param>
        /// <param name="extraParam">extraParam</param>
        public static void DownloadFile(DataTable tableExport, string[] l_files, lib.data.ParameterRow extraParam)
        {

        }

        /// <summary>
        /// Get export param
        /// </summary>
        /// <param name="a_seq">seq</param>
        /// <returns>DataTable</returns>
        private static DataTable getExportParam(string a_seq)
        {
            return null;
        }

        /// <summary>
        /// get auto file
        /// </summary>
        /// <param name="a_param_table">param table</param>
        /// <param name="a_start_time">start time</param>
        /// <returns>IDictionary</returns>
        private static IDictionary getAutoFileDict(DataTable a_param_table, DateTime a_start_time)
        {
            return null;
        }

        /// <summary>
        /// Get file name
        /// </summary>
        /// <param name="a_export_filename">export fine name</param>
        /// <param name="a_seq_fileparam">seq file param</param>
        /// <param name="a_param_table">param table</param>
        /// <param name="a_dict">dict</param>
        /// <returns>file name</returns>
        private static string getFileName(string a_export_filename, IDictionary a_seq_fileparam, DataTable a_param_table, IDictionary a_dict)
        {
            return null;
        }

        /// <summary> 
        /// Get file path 
        /// </summary> 
        /// <param name="a_export_filename">export fine name</param> 
        /// <param name="a_seq_fileparam">seq file param</param> 
        /// <param name="a_param_table">param table</param> 
        /// <param name="a_dict">dict</param> 
        /// <returns>file name</returns> 
        private static string getFilePath(string a_export_filename, IDictionary a_seq_fileparam, DataTable a_param_table, IDictionary a_dict)
        {
            return null;
        }

        /// <summary>
        /// Computes the hash based on a hash function.
        /// </summary>
        /// <param name="rawData">raw data</param>
        /// <returns>byte data output</returns>
        private static string ComputeSha256Hash(string rawData)
        {
            return null;
        }

        /// <summary>
        /// Computes the hash based on a hash function
        /// </summary>
        /// <param name="rawData">raw data</param>
        /// <param name="type">hashType</param>
        /// <returns>walue</returns>
        private static string ComputeHashString(byte[] rawData, string type)
        {
            return null;
        }

        /// <summary>
        /// Update Params
        /// </summary>
        /// <param name="a_seq">seq</param>
        /// <param name="a_param_table">param Table</param>
        /// <param name="a_upload_download">1 for upload and 2 for download</param>
        private static void updateParams(string a_seq, DataTable a_param_table, string a_upload_download)
        {

        }
    }
}
