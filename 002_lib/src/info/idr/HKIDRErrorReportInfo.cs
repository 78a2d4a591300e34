namespace lib.info.idr
{
    /// <summary>
    /// 错误报告
    /// </summary>
    public class HKIDRErrorReportInfo : HKIDRReportInfo
    {
        /// <summary>
        /// 无参数构造
        /// </summary>
        public HKIDRErrorReportInfo() { }

        /// <summary>
        /// 指定报文名
        /// 若有错误，请使用HKIDRErrorReportInfo的无参数构造函数
        /// </summary>
        /// <param name="reportMidName"></param>
        public HKIDRErrorReportInfo(string reportMidName)
        {
            // Only sets the internal name; responseName stays unset until init is called.
            this.reportMidName = reportMidName;
        }

        /// <summary>
        /// 初始化文件名
        /// 因文件名依赖reportMidName属性值，所以不写在类构造函数中
        /// </summary>
        public void init()
        {
            // Call after reportMidName is set; a null internal name yields just ".SBG4" as the
            // response name.
            responseName = this.reportMidName + ".SBG4";
        }
    }
}
