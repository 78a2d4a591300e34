/*
 * Pairs an account identifier with a code and records who created the pair and when, as a plain
 * data holder whose four fields each back one public read-write property with no checks.
 */
using System;

namespace lib.info
{
    /// <summary>
    /// 账户附属属性_Update(外部)对应的业务实体类定义
    /// </summary>
    public class MQ_cacc_remark_update_external
    {
        /// <summary>
        /// Strings default to null, so an unset identifier reaches callers as null, not as an empty
        /// string.
        /// </summary>
        private string _client_acc_id;
        private string _remark_code;
        private DateTime _create_time;
        private string _create_user;

        /// <summary>
        /// client_acc_id
        /// </summary>
        public string client_acc_id { get { return _client_acc_id; } set { _client_acc_id = value; } }
        /// <summary>
        /// remark_code
        /// </summary>
        public string remark_code { get { return _remark_code; } set { _remark_code = value; } }
        /// <summary>
        /// create_time
        /// </summary>
        public DateTime create_time { get { return _create_time; } set { _create_time = value; } }
        /// <summary>
        /// create_user
        /// </summary>
        public string create_user { get { return _create_user; } set { _create_user = value; } }
    }
}
