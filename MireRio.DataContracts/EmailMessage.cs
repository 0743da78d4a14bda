/*
 * XML-serializable description of one outgoing email. It holds addressing, a subject, plain and
 * HTML bodies, the server name, port and login to send with, and one optional attachment given as
 * bytes plus a filename. Each property maps to an element of the same name under an EmailMessage
 * root.
 */
using System.Xml.Serialization;
using System.Net.Mail;

namespace MireRio.DataContracts
{
    [XmlRootAttribute("EmailMessage")]
    public class EmailMessage
    {
        /// <summary>
        /// XmlSerializer needs this public parameterless constructor to rebuild instances when
        /// reading XML.
        /// </summary>
        public EmailMessage()
        {
        }

        [XmlElementAttribute("Subdomain")]
        public string Subdomain { get; set; }

        [XmlElementAttribute("AlertFrom")]
        public string AlertFrom { get; set; }

        [XmlElementAttribute("From")]
        public string From { get; set; }

        /// <summary>
        /// To, Cc and Bcc are each a single string, so how several addresses are separated is left
        /// to the code that sends the mail.
        /// </summary>
        [XmlElementAttribute("To")]
        public string To { get; set; }

        [XmlElementAttribute("Cc")]
        public string Cc { get; set; }

        [XmlElementAttribute("Bcc")]
        public string Bcc { get; set; }

        [XmlElementAttribute("Subject")]
        public string Subject { get; set; }

        [XmlElementAttribute("Body")]
        public string Body { get; set; }

        [XmlElementAttribute("HtmlBody")]
        public string HtmlBody { get; set; }

        [XmlElementAttribute("ServerName")]
        public string ServerName { get; set; }

        /// <summary>
        /// ServerPort is a plain int, so a message whose port was never set carries 0 rather than
        /// an absent value.
        /// </summary>
        [XmlElementAttribute("ServerPort")]
        public int ServerPort { get; set; }

        [XmlElementAttribute("ServerUsername")]
        public string ServerUsername { get; set; }

        [XmlElementAttribute("ServerPassword")]
        public string ServerPassword { get; set; }

        /// <summary>
        /// XmlSerializer writes FileContents as base64 text, so the XML grows by about a third of
        /// the attachment's size.
        /// </summary>
        [XmlElementAttribute("FileContents")]
        public byte[] FileContents { get; set; }

        [XmlElementAttribute("Filename")]
        public string Filename { get; set; }
    }
}
