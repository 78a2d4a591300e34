/*
 * Holds one full set of client-account details (codes, contact data, limits, rate fields, dates
 * and creator details) as a plain data holder. Each private field backs exactly one public
 * read-write property that returns the last value set, with no validation, formatting or derived
 * values, and nothing is shared between instances. Unset strings read back as null, unset floats
 * as 0 and unset dates as DateTime.MinValue, so a partly filled object cannot be told apart from
 * one that carries those values on purpose.
 */
using System;

namespace lib.info
{
    /// <summary>
    /// 账户信息_Update(外部)对应的业务实体类定义
    /// </summary>
    public class MQ_client_acc_update_external
    {
        private string _id;
        private string _client_acc_code;
        private string _name;
        private string _ae_code;
        private string _acc_type;
        /// <summary>
        /// Any string is accepted; no set of allowed values is enforced here.
        /// </summary>
        private string _status;
        /// <summary>
        /// A single-precision float keeps about seven significant digits, so 12345678 is stored
        /// exactly but 123456789 becomes 123456792.
        /// </summary>
        private float _trading_limit;
        /// <summary>
        /// This is held as a string, not a bool, so whatever flag text the caller sets is kept as
        /// it is; disallow_sell below works the same way.
        /// </summary>
        private string _disallow_buy;
        private string _disallow_sell;
        /// <summary>
        /// Like trading_limit, this is a float with no lower or upper bound enforced, so negative
        /// values are kept.
        /// </summary>
        private float _loan_limit;
        /// <summary>
        /// Stored as given with no link to min_commission; this class does not combine the rate
        /// with the minimum.
        /// </summary>
        private float _comm_rate;
        private float _min_commission;
        /// <summary>
        /// This and the contact strings below are not checked for format, length or emptiness.
        /// </summary>
        private string _email;
        private string _mobile;
        private string _fax;
        private string _remark;
        private string _alert_remark;
        private string _addr;
        private string _notify_lang;
        private string _client_group_code;
        /// <summary>
        /// DateTime is a value type and cannot be null, so an unknown opening date reads as
        /// DateTime.MinValue.
        /// </summary>
        private DateTime _open_date;
        /// <summary>
        /// Kept as a string, so any leading zeros or letters in the code are preserved unchanged.
        /// </summary>
        private string _id_code;
        private string _other_phone;
        /// <summary>
        /// Has the same default as open_date, and no age or range check is done when it is set.
        /// </summary>
        private DateTime _date_of_birth;
        private string _gender;
        private string _author_person;
        private string _other_names;
        private string _auth_mode;
        private string _nationality;
        /// <summary>
        /// Set by the caller like every other field; the class never fills in the current time
        /// itself.
        /// </summary>
        private DateTime _create_time;
        private string _create_user;
        /// <summary>
        /// A plain string, so its meaning depends on the values callers agree on; this class only
        /// stores it.
        /// </summary>
        private string _processed;
        /// <summary>
        /// Separate from id and client_acc_code; nothing here ties the three identifiers together
        /// or checks that they agree.
        /// </summary>
        private string _client_id;
        /// <summary>
        /// Free text like the other codes, stored without any check.
        /// </summary>
        private string _client_type;

        /// <summary>
        /// id
        /// </summary>
        public string id { get { return _id; } set { _id = value; } }
        /// <summary>
        /// client_acc_code
        /// </summary>
        public string client_acc_code { get { return _client_acc_code; } set { _client_acc_code = value; } }
        /// <summary>
        /// name
        /// </summary>
        public string name { get { return _name; } set { _name = value; } }
        /// <summary>
        /// ae_code
        /// </summary>
        public string ae_code { get { return _ae_code; } set { _ae_code = value; } }
        /// <summary>
        /// acc_type
        /// </summary>
        public string acc_type { get { return _acc_type; } set { _acc_type = value; } }
        /// <summary>
        /// status
        /// </summary>
        public string status { get { return _status; } set { _status = value; } }
        /// <summary>
        /// trading_limit
        /// </summary>
        public float trading_limit { get { return _trading_limit; } set { _trading_limit = value; } }
        /// <summary>
        /// disallow_buy
        /// </summary>
        public string disallow_buy { get { return _disallow_buy; } set { _disallow_buy = value; } }
        /// <summary>
        /// disallow_sell
        /// </summary>
        public string disallow_sell { get { return _disallow_sell; } set { _disallow_sell = value; } }
        /// <summary>
        /// loan_limit
        /// </summary>
        public float loan_limit { get { return _loan_limit; } set { _loan_limit = value; } }
        /// <summary>
        /// comm_rate
        /// </summary>
        public float comm_rate { get { return _comm_rate; } set { _comm_rate = value; } }
        /// <summary>
        /// min_commission
        /// </summary>
        public float min_commission { get { return _min_commission; } set { _min_commission = value; } }
        /// <summary>
        /// email
        /// </summary>
        public string email { get { return _email; } set { _email = value; } }
        /// <summary>
        /// mobile
        /// </summary>
        public string mobile { get { return _mobile; } set { _mobile = value; } }
        /// <summary>
        /// fax
        /// </summary>
        public string fax { get { return _fax; } set { _fax = value; } }
        /// <summary>
        /// remark
        /// </summary>
        public string remark { get { return _remark; } set { _remark = value; } }
        /// <summary>
        /// alert_remark
        /// </summary>
        public string alert_remark { get { return _alert_remark; } set { _alert_remark = value; } }
        /// <summary>
        /// addr
        /// </summary>
        public string addr { get { return _addr; } set { _addr = value; } }
        /// <summary>
        /// notify_lang
        /// </summary>
        public string notify_lang { get { return _notify_lang; } set { _notify_lang = value; } }
        /// <summary>
        /// client_group_code
        /// </summary>
        public string client_group_code { get { return _client_group_code; } set { _client_group_code = value; } }
        /// <summary>
        /// open_date
        /// </summary>
        public DateTime open_date { get { return _open_date; } set { _open_date = value; } }
        /// <summary>
        /// id_code
        /// </summary>
        public string id_code { get { return _id_code; } set { _id_code = value; } }
        /// <summary>
        /// other_phone
        /// </summary>
        public string other_phone { get { return _other_phone; } set { _other_phone = value; } }
        /// <summary>
        /// date_of_birth
        /// </summary>
        public DateTime date_of_birth { get { return _date_of_birth; } set { _date_of_birth = value; } }
        /// <summary>
        /// gender
        /// </summary>
        public string gender { get { return _gender; } set { _gender = value; } }
        /// <summary>
        /// author_person
        /// </summary>
        public string author_person { get { return _author_person; } set { _author_person = value; } }
        /// <summary>
        /// other_names
        /// </summary>
        public string other_names { get { return _other_names; } set { _other_names = value; } }
        /// <summary>
        /// auth_mode
        /// </summary>
        public string auth_mode { get { return _auth_mode; } set { _auth_mode = value; } }
        /// <summary>
        /// nationality
        /// </summary>
        public string nationality { get { return _nationality; } set { _nationality = value; } }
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
        /// client_id
        /// </summary>
        public string client_id { get { return _client_id; } set { _client_id = value; } }
        /// <summary>
        /// client_type
        /// </summary>
        public string client_type { get { return _client_type; } set { _client_type = value; } }
    }
}
