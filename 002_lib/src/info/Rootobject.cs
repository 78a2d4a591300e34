/*
 * Holds one sync message as its source, the function to call and a nested parameter object.
 */
namespace lib.info
{
    /// <summary>
    /// 同步信息类
    /// </summary>
    public class Rootobject
    {
        public string sync_source { get; set; }
        public string sync_msg_func { get; set; }
        public Sync_Msg_Parameter sync_msg_params { get; set; }
    }
}
