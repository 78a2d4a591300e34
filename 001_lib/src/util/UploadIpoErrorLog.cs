using System.Collections.Generic;
using System.Data;
using System.Runtime.CompilerServices;
using lib.data;
using lib.info;
using lib.message;

namespace lib.util
{
    /// <summary>
    /// Upload client error file APIs
    /// </summary>
    public class UploadIpoErrorLog
    {
        /// <summary>
        /// Upload client error file
        /// </summary>
        /// <param name="a_file">file</param>
        /// <param name="a_importInfo">import info</param>
        public static void UploadIpoError(string a_file, ParameterRow a_importInfo)
        {
        }

        /// <summary>
        /// Read data from excel file and then return dataset type
        /// </summary>
        /// <param name="a_file">file</param>
        /// <param name="a_importInfo">import info</param>
        /// <returns>return dataset</returns>
        private static DataSet ReadTxtFifeToDataTable(string a_file, ParameterRow a_importInfo)
        {
            return null;
        }

        /// <summary>
        /// transfer dataset to list type
        /// </summary>
        /// <param name="a_file">file</param>
        /// <param name="a_importInfo">import info</param>
        /// <returns></returns>
        private static List<ErrorLog> GetErrorLogList(string a_file, ParameterRow a_importInfo)
        {
            return null;
        }
    }

    /// <summary>
    /// Plain holder for one error-log row; string properties start as null and LogType starts as 0
    /// until set.
    /// </summary>
    public class ErrorLog
    {
        /// <summary> Property for record_id</summary>
        public string record_id { get; set; }

        /// <summary> Property for upload_message</summary>
        public string upload_message { get; set; }

        /// <summary> Property for client_acc_id</summary>
        public string client_acc_id { get; set; }

        /// <summary> Property for LogType</summary>
        public int LogType { get; set; }

        /// <summary> Property for own_ref</summary>
        public string own_ref { get; set; }
    }
}
