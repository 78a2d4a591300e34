/*
 * Looks up notification templates and writes notification logs. getTemplate builds its table on
 * first use through collectTemplates. That method creates an empty Hashtable, so lookups return
 * null for every key not in it. createNotificationLog writes one formatted line to debug output.
 */
using System;
using System.Collections;

namespace lib.util.client
{
	/// <summary>
	/// Notification templates and notification log
	/// </summary>
	public class QuasatixNotificationUtil
	{
		private IDictionary l_templates;

		public QuasatixNotificationUtil()
		{
		}

		public NotificationTemplate getTemplate( string a_site, string a_templateCode, string a_lang)
		{
			if ( this.l_templates == null)
				this.collectTemplates();

			// The key joins site, template code and language with "$", for example
			// "S1$WELCOME$en"; a null part becomes empty, as in "$WELCOME$en".
			string key = a_site + "$" + a_templateCode + "$" + a_lang;
			return (NotificationTemplate) this.l_templates[key];
		}

		public void createNotificationLog( string a_site, string a_notification_code, string a_accountNumber, string a_cacc_mobile, string a_cacc_lang, bool a_mq_response_success, string a_mq_respnse_msg)
		{
			// The line goes only to debug listeners, and Debug.WriteLine calls are removed from
			// builds without DEBUG defined. The mobile number is not part of the line.
			System.Diagnostics.Debug.WriteLine( String.Format( "QuasatixNotificationUtil::createNotificationLog: site={0}, code={1}, account={2}, lang={3}, success={4}, msg={5}",
				a_site, a_notification_code, a_accountNumber, a_cacc_lang, a_mq_response_success, a_mq_respnse_msg));
		}

		private void collectTemplates()
		{
			this.l_templates = new Hashtable();
		}
	}

	public class NotificationTemplate
	{
		public string subject;
		public string content;
		public string content1;
		public string content2;
		public string encoding;
		public bool isHtmlContent;

		public NotificationTemplate()
		{
		}
	}
}
