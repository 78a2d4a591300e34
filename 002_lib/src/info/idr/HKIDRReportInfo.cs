namespace lib.info.idr
{
    /// <summary>
    /// Shared field holder for every report kind; subclasses only derive responseName from
    /// reportMidName in their own init, and every other field must be filled by the caller.
    /// </summary>
    public class HKIDRReportInfo
    {
        /// <summary>
        /// 取得类名
        /// </summary>
        public string name;

        /// <summary>
        /// 当前上报的报表名
        /// </summary>
        public string reportName;

        /// <summary>
        /// 当前上报的报表内部名称
        /// </summary>
        public string reportMidName;

        /// <summary>
        /// 当前上报的报表路径
        /// </summary>
        public string reportPath;

        /// <summary>
        /// 当前上报报表的反馈文件的命名
        /// </summary>
        public string responseName;

        /// <summary>
        /// 当前上报报表的反馈文件的内部命名
        /// </summary>
        public string responseMidName;


        /// <summary>
        /// 当前上报报表的反馈文件的存储路径
        /// </summary>
        public string responsePath;

        /// <summary>
        /// 当前报表的反馈文件入库时的目标table的名称
        /// </summary>
        public string responseTableName;

        /// <summary>
        /// 当前上报报表的检验结果的文件的命名
        /// </summary>
        public string resultName;

        /// <summary>
        /// 当前上报报表的检验结果的文件的存储路径
        /// </summary>
        public string resultPath;


    }
}
