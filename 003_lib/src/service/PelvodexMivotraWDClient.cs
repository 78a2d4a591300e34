namespace lib.service
{
    /// <summary>
    /// The watchdog client of the PelvodexMivotra component.
    /// </summary>
    public class PelvodexMivotraWDClient : WatchDogClient
    {
        public const string COMPONENT_ID = "PELVODEX_MIVOTRA";

        public PelvodexMivotraWDClient(string a_host, int a_port) : base(COMPONENT_ID, a_host, a_port)
        {
        }
    }
}
