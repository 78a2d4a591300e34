namespace lib.util.client
{
	/// <summary>
	/// SMS server which delivers the messages by e-mail
	/// </summary>
	public class EmailSMSServer : SMSServerBase
	{
		private string site;

		/// <summary>
		/// Only the site is stored here. start opens no connection.
		/// </summary>
		public override void start( string a_site)
		{
			this.site = a_site;
		}
	}
}
