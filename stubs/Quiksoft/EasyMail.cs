// Stand-in for Quiksoft.EasyMail.SMTP as DefaultEmailServer uses it: a message with its parts and
// attachments, which SMTP.SaveMessage hands on to System.Net.Mail to write as an .eml file.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Mail;

namespace Quiksoft.EasyMail.SMTP
{
    public enum DispositionType
    {
        Attachment,
        Inline
    }

    public class ContentDisposition
    {
        public DispositionType Disposition = DispositionType.Attachment;
    }

    public class EmailAddress
    {
        public string Address;
    }

    public class MessageRecipient
    {
        public string Address;
        public string Name;

        public MessageRecipient(string a_address, string a_name)
        {
            Address = a_address;
            Name = a_name;
        }
    }

    public class EmailContentPart
    {
        public string Text;
        public string Description;
        public string[] ContentID;

        public EmailContentPart(string a_text, string a_description)
        {
            Text = a_text;
            Description = a_description;
        }
    }

    public class Attachment
    {
        public string FileName;
        public string ContentID;
        public string ContentType;
        public ContentDisposition ContentDisposition = new ContentDisposition();

        public Attachment(string a_file)
        {
            FileName = a_file;
        }
    }

    public class EmailMessage
    {
        public EmailAddress From = new EmailAddress();
        public List<MessageRecipient> To = new List<MessageRecipient>();
        public string Subject;
        public List<EmailContentPart> MessageParts = new List<EmailContentPart>();
        public List<Attachment> Attachments = new List<Attachment>();

        public void AddAttachment(Attachment a_attachment)
        {
            Attachments.Add(a_attachment);
        }

        /// <summary>
        /// Drops recipients without an address.
        /// </summary>
        public void Normalize()
        {
            To.RemoveAll(r => String.IsNullOrEmpty(r.Address));
        }

        internal MailMessage toMailMessage()
        {
            MailMessage _mail = new MailMessage();
            _mail.From = new MailAddress(From.Address);
            foreach (MessageRecipient _to in To)
                _mail.To.Add(new MailAddress(_to.Address, _to.Name));
            _mail.Subject = Subject;
            _mail.IsBodyHtml = true;
            foreach (EmailContentPart _part in MessageParts)
                _mail.Body += _part.Text;
            foreach (Attachment _file in Attachments)
            {
                System.Net.Mail.Attachment _att = new System.Net.Mail.Attachment(_file.FileName);
                _att.ContentId = _file.ContentID;
                _att.ContentDisposition.Inline = _file.ContentDisposition.Disposition == DispositionType.Inline;
                if (_file.ContentType != null)
                    _att.ContentType = new System.Net.Mime.ContentType(_file.ContentType);
                _mail.Attachments.Add(_att);
            }
            return _mail;
        }
    }

    public class SMTP
    {
        /// <summary>
        /// Writes the message to a_file in the form it would be sent.
        /// </summary>
        public void SaveMessage(string a_file, EmailMessage a_message)
        {
            string _dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(_dir);
            try
            {
                using (SmtpClient _client = new SmtpClient())
                {
                    _client.DeliveryMethod = SmtpDeliveryMethod.SpecifiedPickupDirectory;
                    _client.PickupDirectoryLocation = _dir;
                    _client.Send(a_message.toMailMessage());
                }
                File.Copy(Directory.GetFiles(_dir)[0], a_file, true);
            }
            finally
            {
                Directory.Delete(_dir, true);
            }
        }
    }
}
