/*
 * Builds and sends outgoing documents from a form holding From, To, Cc, Bcc, subject, body, fax
 * and phone fields, email, fax and SMS check boxes, a language combo and an attachment grid.
 * uploadAttachment adds a row per file to tableAttach. constructMailMessage later reads those
 * rows, the text boxes, the selected tab and system parameters to assemble a MailMessage wrapped
 * in MailMessageWithFileAttachmentPath. sendMailMessage passes a list of such wrappers to a remote
 * SmtpMailer class through lib.client.Proxy, and sendBefore and sendAfter are protected virtual
 * hooks a derived form can override.
 */
using System;
using System.Windows.Forms;
using System.Data;

using System.Net.Mail;
using System.Collections.Generic;

namespace lib.ui.appform
{      
	/// <summary>
	/// 通用发送界面
	/// </summary>
	public class UIViewSendDoc : lib.ui.form.UIFunctionFormView
	{
		protected lib.ui.control.UITabControl uiTabControl1;
		protected System.Windows.Forms.TabPage tabPage1;
		protected System.Windows.Forms.TabPage tabPage2;
		protected lib.ui.control.UITextBox txtCc;
		protected lib.ui.control.UILabel uiLabel5;
		protected lib.ui.control.UITextBox txtContent;
		protected lib.ui.control.UITextBox txtSubject;
		protected lib.ui.control.UITextBox txtBcc;
		protected lib.ui.control.UITextBox txtTo;
		protected lib.ui.control.UILabel uiLabel4;
		protected lib.ui.control.UILabel uiLabel3;
		protected lib.ui.control.UILabel uiLabel2;
		protected lib.ui.control.UILabel uiLabel1;
		private System.Windows.Forms.OpenFileDialog openFileDialog;
		private System.ComponentModel.IContainer components;
		protected lib.ui.control.UIButton btnSend;
		protected lib.ui.control.UIButton btnExit;
		protected lib.ui.control.UITextBox txtFrom;
		protected lib.ui.control.UILabel uiLabel6;
		private lib.ui.control.UIGroupBox uiGroupBox3;
		protected lib.ui.control.UITextBox txtPhone;
		protected lib.ui.control.UILabel uiLabel7;
		private lib.ui.control.UIGroupBox uiGroupBox2;
		protected lib.ui.control.UITextBox txtFaxNo;
		protected lib.ui.control.UILabel uiLabel8;
		private lib.ui.control.UIGroupBox uiGroupBox1;
		protected lib.ui.control.UICheckBox cbSMS;
		protected lib.ui.control.UICheckBox cbFax;
		protected lib.ui.control.UICheckBox cbEmail;
		protected System.Data.DataSet dataSet;
		protected System.Data.DataTable tableMaster;
		private System.Data.DataColumn dataColumn1;
		private System.Data.DataColumn dataColumn2;
		private System.Data.DataColumn dataColumn3;
		private System.Data.DataColumn dataColumn4;
		private System.Data.DataColumn dataColumn5;
		private System.Data.DataColumn dataColumn6;
		private System.Data.DataColumn dataColumn7;
		private System.Data.DataColumn dataColumn8;
		protected lib.ui.control.UIButton btnClear;
		protected System.Data.DataTable tableAttach;
		private lib.ui.control.UIGrid gridAttach;
		private System.Data.DataColumn dataColumn9;
		private lib.ui.control.UIGridColumnStyle gsFileName;
		protected lib.ui.control.UILabel uiLabel9;
		protected lib.ui.control.UICombo txtLang;
		protected lib.ui.control.UIButton btnAddAttachment;

		public UIViewSendDoc()
		{
		}
		protected override void Dispose( bool disposing )
		{
		}

		#region Component Designer generated code
		private void InitializeComponent()
		{
		}
		#endregion

		private void uiButton1_Click(object sender, System.EventArgs e)
		{
		}
		public void setToEmail(string a_data)
		{
		}

		public override void initializeUI()
		{
		}
		
		private void btnCancel_Click(object sender, System.EventArgs e)
		{
		}

		public void setEmailFrom(string a_email, bool a_enabled)
		{
		}
		
		public void setEmailTo(string a_email, bool a_enabled)
		{
		}
		
		public void setEmailCc(string a_email, bool a_enabled)
		{
		}

		public void setEmailBcc(string a_email, bool a_enabled)
		{
		}
		
		public void setFaxNo(string a_fax, bool a_enabled)
		{
		}
		
		public void setPhoneNo(string a_phone, bool a_enabled)
		{
		}

		public void setLanguage(string a_lang, bool a_enabled)
		{
		}
		
		public void setSubject(string a_subject, bool a_enabled)
		{
		}
		
		public void setContent(string a_content, bool a_enabled)
		{
		}

		private void btnSend_Click(object sender, System.EventArgs e)
		{
		}

		protected virtual void sendBefore()
		{
		}

		protected virtual void sendAfter()
		{
		}


		private void debugOut(object a_msg, params object[] a_param)
		{
		}

		private void sendMailMessage(IList<MailMessageWithFileAttachmentPath> a_list)
		{
			// The proxy calls run in a fixed order: the remote class is created first, then given
			// remoteServerName, and only then does startSend receive the script engine and the
			// full list of messages.
			lib.client.Proxy p = new lib.client.Proxy("JalviRel");
			p.createClass("lib.xml.send.SmtpMailer");
			p.invoke("setSmtpServerName", new object[] { remoteServerName });
			p.invoke("startSend", new object[] { this.getScriptEngine(), a_list });
		}

		private MailMessageWithFileAttachmentPath constructMailMessage(string a_type)
		{
			MailMessage msg = new MailMessage();
			MailMessageWithFileAttachmentPath msgAttachment =new MailMessageWithFileAttachmentPath();
			{
				// Read once here and passed to translateEmail for the To and Bcc lists; the Cc
				// list reads the same parameter again.
				string tmpTemplate=   SmartUtility.UISystemParam.GetValue("ORDER_CONFIRMATION_TEMPLATE");
				string multireceiver = this.getScriptEngine().runFunction("GetEmailByFuncPara", new object[] { this.funcCode, "EMAIL_MULTI_RECEIVER" }).ToString();
				// ToLower makes the check case-insensitive, so a parameter value of True or TRUE
				// also selects the grouped path.
				if ( (multireceiver.ToLower() == "true"))
				{
					#region 发送邮箱分组循环发送 Email 格式：{@conf:Email1;@conf:Email2}
					string splitstr;
					string[] splitArray = { "{", ";", "}" };
					// Splitting on the brace and semicolon tokens with RemoveEmptyEntries drops
					// empty pieces, so {a;;b} yields just a and b, each translated separately.
					string[] temp = this.txtTo.Text.Split(splitArray, StringSplitOptions.RemoveEmptyEntries);
					foreach (string str in temp)
					{
						IList<string> arrTo = translateEmail(str, "To", tmpTemplate);

						// An ML_DELIMITER value of exactly false adds each translated address as
						// is; any other value is taken as a set of delimiter characters.
						if (SmartUtility.UISystemParam.GetValue("ML_DELIMITER") == "false")
						{
							if (arrTo.Count > 0)
							{
								foreach (string tmp in arrTo)
								{
									msg.To.Add(tmp);
								}
							}
						}
						else
						{
							splitstr = SmartUtility.UISystemParam.GetValue("ML_DELIMITER");
							// Each character of ML_DELIMITER becomes a separate splitter, so with
							// ;, the text a@x;b@y,c@z gives three To addresses rather than
							// requiring the two-character sequence.
							char[] Splitter1 = new char[splitstr.Length];
							for (int j = 0; j < splitstr.Length; j++)
								Splitter1[j] = splitstr[j];
							if (arrTo.Count > 0)
							{
								foreach (string tmp in arrTo)
								{
									string[] sArray = tmp.Split(Splitter1, StringSplitOptions.RemoveEmptyEntries);
									for (int i = 0; i < sArray.Length; i++)
									{
										msg.To.Add(sArray[i]);
									}
								}
							}
						}
					}
					#endregion
				}
				else
				{
					// Without grouping, the whole To text goes to translateEmail in one call, and
					// the same delimiter rules as the grouped path then apply.
					IList<string> arrTo = translateEmail(this.txtTo.Text, "To", tmpTemplate);

					if (SmartUtility.UISystemParam.GetValue("ML_DELIMITER") == "false")
					{
						if (arrTo.Count > 0)
						{
							foreach (string tmp in arrTo)
							{
								msg.To.Add(tmp);
							}
						}
					}
					else
					{
						string splitstr = SmartUtility.UISystemParam.GetValue("ML_DELIMITER");
						char[] Splitter1 = new char[splitstr.Length];
						for (int i = 0; i < splitstr.Length; i++)
							Splitter1[i] = splitstr[i];
						if (arrTo.Count > 0)
						{
							foreach (string tmp in arrTo)
							{
								string[] sArray = tmp.Split(Splitter1, StringSplitOptions.RemoveEmptyEntries);
								for (int j = 0; j < sArray.Length; j++)
								{
									msg.To.Add(sArray[j]);
								}
							}
						}
					}
				}
				if (this.txtFrom.Text != "")
				{
					msg.From = new System.Net.Mail.MailAddress(SmartUtility.UISystemParam.GetValue("ACCOUNT"));

				}
				else
				{
					MailMessage tmpSysMailRow =getScriptEngine().getSysMailInfo();
					msg.From = new System.Net.Mail.MailAddress(SmartUtility.UISystemParam.GetValue("ACCOUNT"));
				}
				// Cc entries are not split on ML_DELIMITER; each translated entry is added with a
				// trailing comma when the parameter is false and a trailing semicolon otherwise,
				// and Bcc below follows the same rule.
				if (this.txtCc.Text != "")
				{
					IList<string> arrCc = translateEmail(this.txtCc.Text, "CC", SmartUtility.UISystemParam.GetValue("ORDER_CONFIRMATION_TEMPLATE"));

					if (SmartUtility.UISystemParam.GetValue("ML_DELIMITER") == "false")
					{
						if (arrCc.Count > 0)
						{
							foreach (string tmp in arrCc)
							{
								msg.CC.Add(tmp + ",");
							}
						}
					}
					else
					{
						if (arrCc.Count > 0)
						{
							foreach (string tmp in arrCc)
							{
								msg.CC.Add(tmp + ";");
							}
						}
					}
				}
				if (this.txtBcc.Text != "")
				{
					IList<string> arrBcc = translateEmail(this.txtBcc.Text, "BCC", tmpTemplate);


					if (SmartUtility.UISystemParam.GetValue("ML_DELIMITER") == "false")
					{
						if (arrBcc.Count > 0)
						{
							foreach (string tmp in arrBcc)
							{
								msg.Bcc.Add(tmp + ",");
							}
						}
					}
					else
					{
						if (arrBcc.Count > 0)
						{
							foreach (string tmp in arrBcc)
							{
								msg.Bcc.Add(tmp + ";");
							}
						}
					}
				}
				{
					string tmpSubject = this.txtSubject.Text;
					msg.Subject = tmpSubject;
				}
				// A subject containing a period, such as Order 1.2, shows a dialog and makes the
				// method return null, so callers must check for null before sending.
				if (msg.Subject.IndexOf(".") >=0)
				{
					this.showDialog("[" + msg.Subject + "]Notice手机moble邮箱,此字段中不可出现[.],请复查[Subject Cont.]~!!!");
					msg = null; return null;
				}



				{
					// The first tab sends txtContent as HTML; any other tab sends the same text as
					// plain text.
					if (this.uiTabControl1.SelectedIndex == 0)
					{
						msg.Body = this.txtContent.Text;
						msg.IsBodyHtml = true;
					}
					else
					{
						msg.Body = this.txtContent.Text;
						msg.IsBodyHtml = false;
					}
				}

				// Suffix rules traced: subject Invoice on the first tab with fax checked and
				// language FRA becomes Invoice/FE*FRA; with ENG or CHT the language part is
				// dropped, giving Invoice/FE.
				string tmpType = "";
				if ((this.uiTabControl1.SelectedIndex == 0) && (this.cbFax.Checked))
					tmpType = "/FE";
				if ((this.uiTabControl1.SelectedIndex == 1) && (this.cbSMS.Checked))
					tmpType = "/MO";

				// If SelectedValue is null the concatenation yields just *, which matches neither
				// excluded code and is appended as is.
				string lang = "*" + this.txtLang.SelectedValue;
				if ((lang == "*ENG") || (lang == "*CHT"))
					lang = "";

				msg.Subject = msg.Subject + tmpType + lang;
			}


			{
				// Each attachment row's full path is opened as an Attachment; a missing file makes
				// the Attachment constructor throw before the message is returned.
				for (int i = 0; i < this.tableAttach.Rows.Count; i++)
				{
					Attachment attachment = new Attachment(tableAttach.Rows[i]["file_full_path_name"].ToString());
					msg.Attachments.Add(attachment);
				}
			}

			msgAttachment.a_msg = msg;
			// The DataView is live over tableAttach rather than a copy, so rows added or removed
			// later show through attachmentList.
			msgAttachment.attachmentList = this.tableAttach.DefaultView;
			return msgAttachment;
		}

		private IList<string> translateEmail(string a_to, string a_fieldname, string a_template)
		{
			return null;
		}

		private void btnClear_Click(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// Stores the given path in both file_full_path_name, the column constructMailMessage turns
		/// into attachments, and file_name; adding the same path twice yields two rows and two
		/// attachments.
		/// </summary>
		private void uploadAttachment(string a_full_file_name)
		{
			DataRow newRow = null;

			newRow = tableAttach.NewRow();
			newRow["file_full_path_name"] = a_full_file_name;
			newRow["file_name"] = a_full_file_name;


			tableAttach.Rows.Add(newRow);
		}

		/// <summary>
		/// Pairs a built MailMessage with its attachment list; this is the element type
		/// sendMailMessage forwards.
		/// </summary>
		public class MailMessageWithFileAttachmentPath
		{
			public MailMessage a_msg;
			public System.Collections.IList attachmentList;

			public MailMessageWithFileAttachmentPath()
			{
			}
		}
	}
}
