using System;
using System.Collections.Generic;
using System.IO;
using lib.util;

namespace lib
{
    /// <summary>
    /// Files fetched from and moved on the SFTP server of the settings SFTP_HOST and SFTP_PORT;
    /// fetched files go to the upload source folder.
    /// </summary>
    public class sftp
    {
        private static string host()
        {
            return EnvInfo.getProp("SFTP_HOST", "127.0.0.1");
        }

        private static int port()
        {
            return int.Parse(EnvInfo.getProp("SFTP_PORT", "22"));
        }

        public static string querySystemProfile(string a_key)
        {
            return EnvInfo.getProp(a_key, null);
        }

        /// <summary>
        /// Fetches the files that match the path; returns the local paths.
        /// </summary>
        public static IList<string> getFTPIO(string a_remote_path, string a_site, string a_option)
        {
            List<string> _files = new List<string>();
            Sftp.SftpServer _server = Sftp.SftpServer.connect(host(), port());
            string _dir = lib.upload.ImportScheduler.getSourceDir()[0];
            Directory.CreateDirectory(_dir);
            foreach (string _remote in _server.list(a_remote_path))
            {
                string _local = Path.Combine(_dir, Path.GetFileName(_remote));
                _server.download(_remote, _local);
                _files.Add(_local);
            }
            return _files;
        }

        /// <summary>
        /// Fetches the files of each path: the local paths joined by "&lt;__SPLIT__&gt;", then the
        /// server's port; empty when none was found.
        /// </summary>
        public static IList<string> getFTP(string[] a_remote_paths, string a_site, string a_option)
        {
            List<string> _files = new List<string>();
            foreach (string _path in a_remote_paths)
                _files.AddRange(getFTPIO(_path, a_site, a_option));
            return _files.Count == 0 ? new List<string>() : new List<string> { String.Join("<__SPLIT__>", _files), port().ToString() };
        }

        /// <summary>
        /// Fetches one file (path, local folder, host, port, remote folder, user, password); null
        /// when fetched, else the reason.
        /// </summary>
        public static string getSFTP(string[] a_params, string a_site, string a_option)
        {
            try
            {
                Sftp.SftpServer _server = Sftp.SftpServer.connect(a_params[2], int.Parse(a_params[3]));
                _server.download(a_params[4].TrimEnd('/') + "/" + Path.GetFileName(a_params[0]), Path.Combine(a_params[1], Path.GetFileName(a_params[0])));
                return null;
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }

        /// <summary>
        /// Moves the processed file on the server into its success folder; null when moved, else
        /// the reason.
        /// </summary>
        public static string notifySFTPAfterProcessed(string a_file, string a_success_dir, string a_empty_dir, string a_error_dir, string a_host, int a_port)
        {
            try
            {
                Sftp.SftpServer.connect(host(), a_port).move(a_file, a_success_dir.TrimEnd('/') + "/" + Path.GetFileName(a_file));
                return null;
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }

        public static void sendSFTPInterruptedEmail(string a_file_name, string a_msg, string a_email_to)
        {
            email.sendEmail(a_file_name + " interrupted", a_msg, a_email_to);
        }

        /// <summary>
        /// The local files that match the path, whose name may hold * and ?.
        /// </summary>
        public static string[] getFiles(string a_path)
        {
            string _dir = Path.GetDirectoryName(Path.GetFullPath(a_path));
            return Directory.Exists(_dir) ? Directory.GetFiles(_dir, Path.GetFileName(a_path)) : new string[0];
        }
    }
}
