/*
 * Holds one record about an ae group: its code, its name, who created it and when, and a processed
 * value stored as text.
 */
using System;

namespace lib.info {
    public class MQ_ae_group_update_external {
        public string id { get; set; }
        public string ae_group_code { get; set; }
        public string name { get; set; }
        public DateTime create_time { get; set; }
        public string create_user { get; set; }
        public string processed { get; set; }
    }
}
