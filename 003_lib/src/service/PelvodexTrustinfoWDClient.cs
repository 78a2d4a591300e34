namespace lib.service
{
    /// <summary>
    /// The watchdog client of the PelvodexTrustinfo component.
    /// </summary>
    public class PelvodexTrustinfoWDClient : WatchDogClient
    {
        public const string COMPONENT_ID = "PELVODEX_TRUSTINFO";

        public PelvodexTrustinfoWDClient(string a_host, int a_port) : base(COMPONENT_ID, a_host, a_port)
        {
        }
    }
}
