/*
 * The server-side contract for reports, file transfer and scripts.
 */
using System;
using lib.data;
using lib.info;
using lib.util;

namespace lib.service
{
    public interface IReportService
    {
        void connectServerService();
        /// <summary>
        /// Builds a report either from an SQL key plus a parameter row or from a ReportParam alone.
        /// generateReportToFile also writes the report to a named file.
        /// </summary>
        ReportData getReport(String a_sqlkey, ParameterRow a_param_row, ReportParam a_param);
        ReportData getReport(ReportParam a_param);
        ReportData generateReportToFile(ReportParam a_param, String a_filename);
        Byte[] getBcanFileFromSftp(String a_sftpPath);
        void uploadFile(Byte[] a_data, String a_tempfile_type, String a_dest_filename);
        String[] getDirectories(String a_path, String a_pattern);
        String[] getFiles(String a_path, String a_pattern);
        Byte[] findFirstFile(params String[] a_filenames);
        /// <summary>
        /// The Bcan calls take no connection settings. exportFileToSftp and getFileFromSftp take
        /// user, password, host, key file and passphrase as strings, with the port also passed as a
        /// string.
        /// </summary>
        void exportBcanFileToSftp(byte[] a_file_data, string l_ftp_file_name);
        void exportFileToSftp(byte[] a_file_data, string l_ftp_file_name, string l_sftpUsername, string l_sftpPassword, string a_host, string l_sftpPort, string l_sftpPrivateKeyFilePath, string l_sftpPrivateKeyFilePassPhrase, string l_sftphostUp);
        Byte[] getFileFromSftp(String a_sftpPath, string l_ftp_file_name, string l_sftpUsername, string l_sftpPassword, string a_host, string l_sftpPort, string l_sftpPrivateKeyFilePath, string l_sftpPrivateKeyFilePassPhrase, string l_sftphostDown);
        /// <summary>
        /// downloadFile and uploadFile address a file by a temp file type plus a file name.
        /// </summary>
        Byte[] downloadFile(String a_tempfile_type, String a_filename);
        String runFoxScript(String a_command, ParameterRow a_param);
        String runInterfaceScript(String a_command, ParameterRow a_info);
        void runAdhocReportSchedule(String a_schedule_id);
        /// <summary>
        /// The server listings take a path and a search pattern. getServerInterfaceDirectory picks
        /// a folder from an interface type and a yyyymmdd date string.
        /// </summary>
        String[] getServerDirectories(String a_path, String a_pattern);
        String[] getServerFiles(String a_path, String a_pattern);
        String getServerInterfaceDirectory(String a_Interface_type, String a_yyyymmdd);
        Byte[] downloadServerFile(String a_path, String a_filename);
    }
}
