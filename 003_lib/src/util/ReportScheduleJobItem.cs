/*
 * Plain settable holder for one scheduled report job: the report function to run, its parameter
 * setting and group filter, and the name, format and path of the exported file. Each property
 * reads and writes its own private field with no checks, so null or empty values pass through
 * unchanged.
 */
namespace lib.util
{
    public class ReportScheduleJobItem
    {
        private string _reportFuncCode;
        private string _reportParamSetting;
        private string _reportGroupFilter;
        private string _reportFileName;
        private string _reportFileFormat;
        private string _reportFilePath;
        private string _sftpFilePath;

        public string FuncCode
        {
            set { _reportFuncCode = value; }
            get { return _reportFuncCode; }
        }

        public string ParamSetting
        {
            set { _reportParamSetting = value; }
            get { return _reportParamSetting; }
        }

        public string GroupFilter
        {
            set { _reportGroupFilter = value; }
            get { return _reportGroupFilter; }
        }

        public string ExportFileName
        {
            set { _reportFileName = value; }
            get { return _reportFileName; }
        }

        public string ExportFileFormat
        {
            set { _reportFileFormat = value; }
            get { return _reportFileFormat; }
        }

        public string ExportFilePath
        {
            set { _reportFilePath = value; }
            get { return _reportFilePath; }
        }

        /// <summary>
        /// Kept apart from ExportFilePath, so the local export location and the SFTP upload
        /// location can differ.
        /// </summary>
        public string SftpFilePath
        {
            set { _sftpFilePath = value; }
            get { return _sftpFilePath; }
        }

    }
}
