/*
 * Data contract for a desktop session key, made of six strings: alias, app ID, URL, subdomain,
 * username and login.
 */
namespace MireRio.DataContracts
{
    using System.Runtime.Serialization;

    [DataContract]
    public class DesktopSessionKey
    {
        [DataMember]
        public string Alias { get; set; }

        [DataMember]
        public string AppID { get; set; }

        [DataMember]
        public string Url { get; set; }

        [DataMember]
        public string Subdomain { get; set; }

        [DataMember]
        public string Username { get; set; }

        [DataMember]
        public string Login { get; set; }
    }
}
