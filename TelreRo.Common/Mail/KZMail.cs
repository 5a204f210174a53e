using System;
using System.Collections.Generic;
using System.Collections.Specialized;

namespace TelreRo.Common.Mail
{
    /// <summary>
    /// An e-mail message that is handed to the desktop's mail program as a new, unsent message (a mailto: URL).
    /// </summary>
    public class KZMail
    {
        /// <summary>
        /// These collections are readonly and are filled through the getters. Two empty collections
        /// leave out the to and cc fields.
        /// </summary>
        private readonly StringCollection emailTo = new StringCollection();
        private readonly StringCollection emailCC = new StringCollection();
        private string emailSubject = string.Empty;
        private string emailBody = string.Empty;

        public KZMail()
        {
        }

        /// <summary>
        /// Gets the addresses the message is sent to.
        /// </summary>
        public StringCollection EmailTo
        {
            get { return emailTo; }
        }

        /// <summary>
        /// Gets the addresses the message is copied to.
        /// </summary>
        public StringCollection EmailCC
        {
            get { return emailCC; }
        }

        public string EmailSubject
        {
            get { return emailSubject; }
            set { emailSubject = value; }
        }

        public string EmailBody
        {
            get { return emailBody; }
            set { emailBody = value; }
        }

        /// <summary>
        /// Opens a new message with the recipients, subject and body in the desktop's mail program.
        /// </summary>
        public void Send()
        {
            List<string> fields = new List<string>();
            if (emailTo.Count > 0)
                fields.Add("to=" + Uri.EscapeDataString(join(emailTo)));
            if (emailCC.Count > 0)
                fields.Add("cc=" + Uri.EscapeDataString(join(emailCC)));
            if (!string.IsNullOrEmpty(emailSubject))
                fields.Add("subject=" + Uri.EscapeDataString(emailSubject));
            if (!string.IsNullOrEmpty(emailBody))
            {
                // Line breaks in a mailto: body are CR LF (RFC 6068).
                string body = emailBody.Replace("\r\n", "\n").Replace('\r', '\n').Replace("\n", "\r\n");
                fields.Add("body=" + Uri.EscapeDataString(body));
            }

            string url = "mailto:";
            // With no recipient, subject or body, the URL is the bare "mailto:".
            if (fields.Count > 0)
                url += "?" + string.Join("&", fields.ToArray());
            DefaultBrowser.Open(url);
        }

        private static string join(StringCollection addresses)
        {
            string[] items = new string[addresses.Count];
            addresses.CopyTo(items, 0);
            return string.Join(",", items);
        }
    }
}
