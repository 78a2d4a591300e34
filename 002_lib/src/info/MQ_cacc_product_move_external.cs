/*
 * Carries one record of an account, a product identifier, a quantity and a price, plus creator
 * details, as a plain data holder. Each private field backs one public read-write property that
 * returns exactly what was last set, with no checks, derived values or shared state.
 */
using System;

namespace lib.info
{
    /// <summary>
    /// 账户产品_move(外部)对应的业务实体类定义
    /// </summary>
    public class MQ_cacc_product_move_external
    { 
        private string _id;
        private string _client_acc_id;
        private string _product_id;
        /// <summary>
        /// A 32-bit int, so it holds whole units only, and negative values are stored as given.
        /// </summary>
        private int _qty;
        /// <summary>
        /// A single-precision float with about seven significant digits; no total is computed here,
        /// so multiplying qty by price is left to callers.
        /// </summary>
        private float _price;
        /// <summary>
        /// Keeps DateTime.MinValue until it is set.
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
        /// product_id
        /// </summary>
        public string product_id { get { return _product_id; } set { _product_id = value; } }
        /// <summary>
        /// qty
        /// </summary>
        public int qty { get { return _qty; } set { _qty = value; } }
        /// <summary>
        /// price
        /// </summary>
        public float price { get { return _price; } set { _price = value; } }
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
