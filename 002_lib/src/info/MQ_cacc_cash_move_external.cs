/*
 * Carries one record of an account, a currency code, an amount and creator details as a plain data
 * holder. Each private field backs one public read-write property that stores and returns its
 * value unchanged, with no checks, conversions or shared state, so callers may fill the properties
 * in any order.
 */
using System;

namespace lib.info
{
    /// <summary>
    /// 账户资金_move(外部)对应的业务实体类定义
    /// </summary>
    public class MQ_cacc_cash_move_external
    { 
        private string _id;
        private string _client_acc_id;
        private string _ccy;
        /// <summary>
        /// Single-precision, so about seven significant digits are kept: 1234567.89 is held as
        /// 1234567.875, and the sign is kept exactly as given.
        /// </summary>
        private float _amount;
        /// <summary>
        /// Until it is set, this stays DateTime.MinValue, not the current time.
        /// </summary>
        private DateTime _create_time;
        private string _create_user;
        private string _processed;
        private string _tran_type;

        /// <summary>
        /// id
        /// </summary>
        public string id { get { return _id; } set { _id = value; } }
        /// <summary>
        /// client_acc_id
        /// </summary>
        public string client_acc_id { get { return _client_acc_id; } set { _client_acc_id = value; } }
        /// <summary>
        /// ccy
        /// </summary>
        public string ccy { get { return _ccy; } set { _ccy = value; } }
        /// <summary>
        /// amount
        /// </summary>
        public float amount { get { return _amount; } set { _amount = value; } }
        /// <summary>
        /// create_time
        /// </summary>
        public DateTime create_time { get { return _create_time; } set { _create_time = value; } }
        /// <summary>
        /// create_user
        /// </summary>
        public string create_user { get { return _create_user; } set { _create_user = value; } }
        /// <summary>
        /// processed
        /// </summary>
        public string processed { get { return _processed; } set { _processed = value; } }
        /// <summary>
        /// tran_type
        /// </summary>
        public string tran_type { get { return _tran_type; } set { _tran_type = value; } }
    }
}
