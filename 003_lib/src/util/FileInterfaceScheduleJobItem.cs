/*
 * Plain data holder for one file entry of a scheduled job, filled by
 * FileInterfaceScheduler.loadConfig from DOB_M_FileInterfaceScheduleJobItem.
 * runFileInterfaceSchedule compares FileUploadDownload against ConstantUtil values to pick export
 * or import, passes FileSeq to the parameter lookups, checks FileFormat for XML and JSON, and
 * reads FilePath either as comma-separated arguments or as the fetch path.
 */
namespace lib.util
{
    public class FileInterfaceScheduleJobItem
    {
        private string _fileUploadDownload;
        private string _fileSeq;
        private string _FileName;
        private string _FileFormat;
        private string _FilePath;

        public FileInterfaceScheduleJobItem()
        {
        }

        public string FileUploadDownload
        {
            get
            {
                return _fileUploadDownload;
            }
            set
            {
                _fileUploadDownload = value;
            }
        }

        public string FileSeq
        {
            get
            {
                return _fileSeq;
            }
            set
            {
                _fileSeq = value;
            }
        }

        public string FileName
        {
            get
            {
                return _FileName;
            }
            set
            {
                _FileName = value;
            }
        }

        public string FileFormat
        {
            get
            {
                return _FileFormat;
            }
            set
            {
                _FileFormat = value;
            }
        }

        public string FilePath
        {
            get
            {
                return _FilePath;
            }
            set
            {
                _FilePath = value;
            }
        }
    }
}
