/*
 * Carries an e-mail to send: address, subject, body, and a file as bytes with its name, each under
 * a pinned wire name. File stays null when none is sent.
 */
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace MireRio.DataContracts
{
    [DataContract()]
    public class SendEmailRequest : RequestBase
    {
        [DataMember(Name = "File")] public byte[] File { get; set; }
        [DataMember(Name = "Email")] public string Email { get; set; }
        [DataMember(Name = "Subject")] public string Subject { get; set; }
        [DataMember(Name = "Body")] public string Body { get; set; }
        [DataMember(Name = "Filename")] public string Filename { get; set; }
    }
}
