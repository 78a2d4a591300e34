namespace lib.info.idr
{
    /// <summary>
    /// 场外交易统一报文
    /// </summary>
    public class HKIDROffExchReportInfo : HKIDRReportInfo
    {
        /// <summary>
        /// 无参数构造
        /// </summary>
        public HKIDROffExchReportInfo() { }

        /// <summary>
        /// 指定报文名
        /// 若有错误，请使用HKIDROffExchReportInfo的无参数构造函数
        /// </summary>
        /// <param name="reportMidName"></param>
        public HKIDROffExchReportInfo(string reportMidName)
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
            // Call after reportMidName is set, e.g. "ABC" gives "ABC.SBG4"; a null name yields
            // ".SBG4".
            responseName = this.reportMidName + ".SBG4";
        }
    }
}
