/*
 * Sends e-mails, filling notification mail from templates in an XML file read once in the
 * constructor. The single-e-mail, list and parameter-row overloads all end in the base class list
 * sendEmail. The notification overload looks up a template by notify code and, if one is found,
 * replaces each {key} placeholder with the matching value from the data dictionary. It then hands
 * the result to the base class.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Xml;
using System.Xml.Serialization;

using lib.data;
using lib.info;

namespace lib.util.client
{
	/// <summary>
	/// E-mail server using the notification templates of the template config file
	/// </summary>
	public class QuasatixEmailServer : EmailServerBase
	{
		private const string _CONFIG_FILE = "QuasatixEmailTemplateConfig.xml";
		private QuasatixEmailTemplateConfig _config;

		public QuasatixEmailServer()
		{
			this._config = new QuasatixEmailTemplateConfig();

			// The file is looked for in the application's base directory. If it is absent, the
			// empty config from the previous line stays, so findTemplate returns null and
			// notification content passes through unchanged.
			string path = Path.Combine( AppDomain.CurrentDomain.BaseDirectory, _CONFIG_FILE);
			if ( File.Exists( path))
			{
				XmlReaderSettings settings = new XmlReaderSettings();
				// With DTDs prohibited and no resolver, the reader fetches no external entities or
				// documents. A file that contains a DTD throws, and the exception leaves the
				// constructor.
				settings.DtdProcessing = DtdProcessing.Prohibit;
				settings.XmlResolver = null;

				XmlSerializer serializer = new XmlSerializer( typeof( QuasatixEmailTemplateConfig));
				using ( XmlReader reader = XmlReader.Create( path, settings))
				{
					this._config = (QuasatixEmailTemplateConfig) serializer.Deserialize( reader);
				}
			}
		}

		public override void setContainer( IContainer a_container)
		{
			// A null container is ignored instead of added to.
			if ( a_container != null)
				a_container.Add( this);
		}

		private void sendEmailMethod( string a_smtp_server, string a_smtp_user_and_pwd, IList<Email> a_emails, string a_attach_dir, string a_security_mode, int a_smtp_timeout)
		{
			base.sendEmail( a_smtp_server, a_smtp_user_and_pwd, a_emails, a_attach_dir, a_security_mode, a_smtp_timeout);
		}

		public override bool isNativeSMTP()
		{
			return true;
		}

		public override void saveEmail( string a_file, Email a_email, string a_attach_dir)
		{
			base.saveEmail( a_file, a_email, a_attach_dir);
		}

		public override void sendEmail( string a_smtp_server, string a_smtp_user_and_pwd, Email a_email, string a_attach_server_path, string a_securityMode, int a_timeout)
		{
			List<Email> emails = new List<Email>();
			emails.Add( a_email);

			this.sendEmailMethod( a_smtp_server, a_smtp_user_and_pwd, emails, a_attach_server_path, a_securityMode, a_timeout);
		}

		public override void sendEmail( string a_smtp_server, string a_smtp_user_and_pwd, IList<Email> a_email, string a_attach_server_path, string a_securityMode, int a_timeout)
		{
			this.sendEmailMethod( a_smtp_server, a_smtp_user_and_pwd, a_email, a_attach_server_path, a_securityMode, a_timeout);
		}

		/// <summary>
		/// The parameter row and the site are dropped, and the call goes on as a plain
		/// single-e-mail send.
		/// </summary>
		public override void sendEmail( string a_smtp_server, string a_smtp_user_and_pwd, Email a_email, string a_attach_server_path, string a_securityMode, int a_timeout, ParameterRow a_para, string a_site)
		{
			this.sendEmail( a_smtp_server, a_smtp_user_and_pwd, a_email, a_attach_server_path, a_securityMode, a_timeout);
		}

		/// <summary>
		/// Send the notification e-mail, using the template of the notify code if there is one
		/// </summary>
		public override void sendEmail( string a_notifyCode, string a_lang, string a_fromAddr, string a_toAddr, string a_subject, string a_content, IDictionary a_data)
		{
			// The caller's content is kept unless a template with non-null content matches the
			// notify code.
			string content = a_content;

			QuasatixEmail_Template template = this.findTemplate( a_notifyCode);
			if ( template != null && template.TemplateContent != null)
			{
				content = template.TemplateContent;

				if ( a_data != null)
				{
					// Entries are replaced in dictionary order. With template "Dear {name}" and
					// name mapped to "Lee", the result is "Dear Lee". A null value becomes an
					// empty string, and placeholders with no entry stay as written.
					foreach ( DictionaryEntry entry in a_data)
						content = content.Replace( "{" + entry.Key + "}", Convert.ToString( entry.Value));
				}
			}

			base.sendEmail( a_notifyCode, a_lang, a_fromAddr, a_toAddr, a_subject, content, a_data);
		}

		private QuasatixEmail_Template findTemplate( string a_notifyCode)
		{
			if ( this._config == null || this._config.TemplateList == null)
				return null;

			// The first template whose NotifyCode equals the code, by ordinal comparison, wins.
			// Later duplicates are never reached.
			foreach ( QuasatixEmail_Template template in this._config.TemplateList)
			{
				if ( template.NotifyCode == a_notifyCode)
					return template;
			}

			return null;
		}
	}
}
