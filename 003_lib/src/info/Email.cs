using System;
using System.Collections.Generic;

namespace lib.info
{
    [Serializable]
    public class Email
    {
        public string Id;
        public string FromAddress;
        public string ToAddress;
        public string Subject;
        public EmailContent Content = new EmailContent();
        public IList<string> Attachments = new List<string>();
    }

    /// <summary>
    /// The HTML text of a mail and the files it shows inline.
    /// </summary>
    [Serializable]
    public class EmailContent
    {
        public string ContentText;
        public IList<string> ContentAttachment = new List<string>();
    }
}
