namespace lib.util.client
{
	/// <summary>
	/// SMS server for the mainland gateway
	/// </summary>
	public class PelvodexSMSMainlandServer : PelvodexSMSServer
	{
		public PelvodexSMSMainlandServer()
		{
		}

		/// <summary>
		/// Only the gateway host and API code differ from PelvodexSMSServer.
		/// </summary>
		protected override string getHostInfo( string a_site)
		{
			return EnvInfo.getProp( "SMS_MAINLAND_GATEWAY", "sms-mainland.example:9000");
		}

		protected override string getApiCode()
		{
			return "MAINLAND_API_CODE_PLACEHOLDER";
		}
	}
}
