/*
 * Message shapes for queue traffic. There are two outgoing envelopes, each carrying a source, a
 * function name and a parameter list, one typed and one of plain objects. The incoming envelope's
 * parameters hold stock and fund lists. RabbitMQInfo has no members.
 */
using System.Collections.Generic;

namespace lib.info
{
    public class RabbitMQInfo
    {
    }
    public class Send_MQ_ae_update_external
    {
        public string sync_source { get; set; }
        public string sync_msg_func { get; set; }
        public List<MQ_ae_group_update_external> sync_msg_parameter { get; set; }
    }
    public class Send_MQ_external
    {
        public string sync_source { get; set; }
        public string sync_msg_func { get; set; }
        public List<object> sync_msg_parameter { get; set; }
    }
    public class Receive_MQ
    {
        public string sync_source { get; set; }
        public string sync_msg_func { get; set; }
        public List<Sync_Msg_Parameter> sync_msg_params { get; set; }
    }
    public class Sync_Msg_Parameter
    {
        public List<Stockbo_Info> stockbo_info { get; set; }
        public List<Fundbo_Info> fundbo_info { get; set; }
    }
}
