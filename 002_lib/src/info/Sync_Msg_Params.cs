namespace lib.info
{
  /// <summary>
    /// 同步信息类
    /// </summary>
    public class Sync_Msg_Params
    {
        /// <summary>
        /// 资金流水
        /// </summary>
        public int fundbo_serial_no { get; set; }
        /// <summary>
        /// Identifies the trade this cash-flow entry belongs to.
        /// </summary>
        public string txn_reference { get; set; }

        /// <summary>
        /// Stored as an int, so any date must fit a numeric form without separators.
        /// </summary>
        public int fundbo_init_date { get; set; }
        /// <summary>
        /// 证券流水
        /// </summary>
        public string stockbo_info { get; set; }
        /// <summary>
        /// 交易业务类型
        /// </summary>
        public int business_flag { get; set; }

        /// <summary>
        /// The cash-flow entry is a typed object, whereas stockbo_info stays a raw string to be
        /// parsed separately.
        /// </summary>
        public Fundbo_Info1 fundbo_info { get; set; }
    }
}
