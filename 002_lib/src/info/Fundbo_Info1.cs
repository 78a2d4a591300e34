/*
 * Holds one record of balance, date and account fields as plain auto-properties with no logic or
 * validation; callers create it with the empty constructor and then set each property on its own.
 */
namespace lib.info
{
  /// <summary>
  /// Setting one property never changes another; for example, the t1, t2 and tn variants are stored
  /// separately and are not derived from each other.
  /// </summary>
  public class Fundbo_Info1
  {
    /// <summary>
    /// Amounts are floats, which keep about seven significant digits, so 12345678.91 is stored as
    /// 12345679.
    /// </summary>
    public float net_interest_balance
    {
      get;
      set;
    }

    public float frozen_balance
    {
      get;
      set;
    }

    public string fund_account
    {
      get;
      set;
    }

    public string rate_code
    {
      get;
      set;
    }

    public string client_id
    {
      get;
      set;
    }

    public float check_balance
    {
      get;
      set;
    }

    public float uncome_buy_balance
    {
      get;
      set;
    }

    public int last_date_gb
    {
      get;
      set;
    }

    public float uncome_sell_balance
    {
      get;
      set;
    }

    public int open_date_money
    {
      get;
      set;
    }

    public float uncome_buy_balance_tn
    {
      get;
      set;
    }

    public float current_balance
    {
      get;
      set;
    }

    public float uncome_buy_balance_t1
    {
      get;
      set;
    }

    public float uncome_buy_balance_t2
    {
      get;
      set;
    }

    public float fine_integral_balance
    {
      get;
      set;
    }

    public float begin_balance
    {
      get;
      set;
    }

    public int integral_update
    {
      get;
      set;
    }

    public string money_type
    {
      get;
      set;
    }

    public float cash_balance
    {
      get;
      set;
    }

    public float unfrozen_balance
    {
      get;
      set;
    }

    public string org_id
    {
      get;
      set;
    }

    public float interest_integral_balance
    {
      get;
      set;
    }

    public float uncome_sell_balance_t2
    {
      get;
      set;
    }

    public float uncome_sell_balance_t1
    {
      get;
      set;
    }

    public float uncome_sell_balance_tn
    {
      get;
      set;
    }

    /// <summary>
    /// Leaves every field at its default: numbers read 0 and strings read null until set, so an
    /// unset amount looks the same as a real zero.
    /// </summary>
    public Fundbo_Info1()
    {
    }
  }
}
