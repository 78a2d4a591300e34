namespace lib.streaming
{
    /// <summary>
    /// Decodes the streaming messages of the queue manager at a host and port.
    /// </summary>
    public class StreamingMessageDecoder
    {
        private string hostName;
        private int portNo;

        public StreamingMessageDecoder(string a_host_name, int a_port_no)
        {
            hostName = a_host_name;
            portNo = a_port_no;
        }
    }
}
