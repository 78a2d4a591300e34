/*
 * Holds one record of balance, account and transaction fields as a plain mutable object of public
 * get/set auto-properties, with no logic or validation.
 */
namespace lib.info
{
    /// <summary>
    /// There is no constructor, so each property starts at its type default (0 for int and double,
    /// null for string) until a caller sets it.
    /// </summary>
    public class Fundbo_Info
    {
        public int serial_no { get; set; }
        /// <summary>
        /// Dates here are plain ints, so the type fixes no format.
        /// </summary>
        public int init_date { get; set; }
        public string txn_reference { get; set; }
        public int business_flag { get; set; }
        public double begin_balance { get; set; }
        public double cash_balance { get; set; }
        public double check_balance { get; set; }
        public string client_id { get; set; }
        public double current_balance { get; set; }
        public double fine_integral_balance { get; set; }
        public double frozen_balance { get; set; }
        public string fund_account { get; set; }
        public int integral_update { get; set; }
        public double interest_integral_balance { get; set; }
        public int last_date_gb { get; set; }
        public string money_type { get; set; }
        public double net_interest_balance { get; set; }
        public int open_date_money { get; set; }
        public string org_id { get; set; }
        public string rate_code { get; set; }
        /// <summary>
        /// The buy and sell amounts are each split into four separate properties, and nothing here
        /// sums them or keeps them in step, so callers must set each one.
        /// </summary>
        public double uncome_buy_balance { get; set; }
        public double uncome_buy_balance_t1 { get; set; }
        public double uncome_buy_balance_t2 { get; set; }
        public double uncome_buy_balance_tn { get; set; }
        public double uncome_sell_balance { get; set; }
        public double uncome_sell_balance_t1 { get; set; }
        public double uncome_sell_balance_t2 { get; set; }
        public double uncome_sell_balance_tn { get; set; }
        public double unfrozen_balance { get; set; }

        /// <summary>
        /// Unlike the int serial_no above, this serial number is a string.
        /// </summary>
        public string ext_serial_no { get; set; }
        /// <summary>
        /// This date is a string, unlike the int date fields above.
        /// </summary>
        public string value_date { get; set; }
        public string bank_no { get; set; }

        public string bank_account { get; set; }

        public string company_bank_no { get; set; }

        public string company_bank_account { get; set; }

        public string cash_tran_type { get; set; }

        public string gl_acct_code { get; set; }

        public string remark { get; set; }

        public string local_remark { get; set; }

        public string addition_serial_no { get; set; }
    }
}
