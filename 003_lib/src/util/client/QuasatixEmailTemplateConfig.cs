/*
 * Shape of the template config file read by the XML serializer: a TemplateList element holding
 * Template items. Each item's public fields, NotifyCode, TemplateCode and TemplateContent, map to
 * child elements. The constructor starts with an empty list.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace lib.util.client
{
	/// <summary>
	/// E-mail template config, loaded from the config file
	/// </summary>
	public class QuasatixEmailTemplateConfig
	{
		[XmlArray( "TemplateList")]
		[XmlArrayItem( "Template", typeof( QuasatixEmail_Template))]
		public List<QuasatixEmail_Template> TemplateList;

		public QuasatixEmailTemplateConfig()
		{
			this.TemplateList = new List<QuasatixEmail_Template>();
		}
	}

	public class QuasatixEmail_Template
	{
		public string NotifyCode;
		public string TemplateCode;
		public string TemplateContent;

		public QuasatixEmail_Template()
		{
		}
	}
}
