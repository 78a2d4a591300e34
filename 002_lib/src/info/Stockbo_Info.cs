/*
 * Holds one securities ledger record as settable properties with no logic of its own, so nothing
 * checks or links the values. Codes and identifiers are strings, the only integers are serial_no
 * and init_date, and every quantity, balance and price is a double.
 */
namespace lib.info
{
    /// <summary>
    /// 证券流水
    /// </summary>
    public class Stockbo_Info
    {
        public int serial_no { get; set; }
        /// <summary>
        /// init_date is an int while curr_date and curr_time are strings, so the dates need
        /// converting before they can be compared.
        /// </summary>
        public int init_date { get; set; }
        public string op_org_id { get; set; }
        public string org_id { get; set; }
        public string user_id { get; set; }
        public string op_station { get; set; }
        public string op_entrust_way { get; set; }
        public string client_id { get; set; }
        public string fund_account { get; set; }
        public string stock_code { get; set; }
        public string exchange_type { get; set; }
        public string curr_date { get; set; }
        public string curr_time { get; set; }
        public string business_flag { get; set; }
        public string txn_reference { get; set; }
        public string jour_reference { get; set; }
        /// <summary>
        /// Doubles keep fractional amounts, but sums of them can carry binary rounding error.
        /// </summary>
        public double begin_amount { get; set; }
        public double current_amount { get; set; }
        public double uncome_buy_amount { get; set; }
        /// <summary>
        /// The t1, t2 and tn fields are separate properties, and nothing here keeps them consistent
        /// with uncome_buy_amount.
        /// </summary>
        public double uncome_buy_amount_t1 { get; set; }
        public double uncome_buy_amount_t2 { get; set; }
        public double uncome_buy_amount_tn { get; set; }
        public double uncome_sell_amount { get; set; }
        public double uncome_sell_amount_t1 { get; set; }
        public double uncome_sell_amount_t2 { get; set; }
        public double uncome_sell_amount_tn { get; set; }
        public double frozen_amount { get; set; }
        public double unfrozen_amount { get; set; }
        public double sum_buy_amount { get; set; }
        public double sum_buy_balance { get; set; }
        public double sum_sell_amount { get; set; }
        public double sum_sell_balance { get; set; }
        public double entity_amount { get; set; }
        public double cost_price { get; set; }
        public string ext_sys_id { get; set; }
        public string ext_serial_no { get; set; }
        public string remark { get; set; }
        /// <summary>
        /// Raw text that this class never parses or validates.
        /// </summary>
        public string json_content { get; set; }
    }
}
