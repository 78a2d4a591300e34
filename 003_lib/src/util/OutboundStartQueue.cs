namespace lib.util
{
    /// <summary>
    /// Counts the steps of starting outbound servers, for their debug output.
    /// </summary>
    public class OutboundStartQueue
    {
        public static int callCntFlag = 0;
    }
}
