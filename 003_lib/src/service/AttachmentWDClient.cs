namespace lib.service
{
    /// <summary>
    /// The watchdog client of the Attachment component.
    /// </summary>
    public class AttachmentWDClient : WatchDogClient
    {
        public const string COMPONENT_ID = "ATTACHMENT";

        public AttachmentWDClient(string a_host, int a_port) : base(COMPONENT_ID, a_host, a_port)
        {
        }
    }
}
