/*
 * Data contract that describes a cookie by name, value, domain and path, together with a web
 * address to redirect to.
 */
using System.Runtime.Serialization;

namespace MireRio.DataContracts
{
    [DataContract]
    public class TWSCookieInfo
    {
        [DataMember]
        public string CookieName { get; set; }
        [DataMember]
        public string CookieValue { get; set; }
        [DataMember]
        public string RedirectWebAddress { get; set; }
        [DataMember]
        public string CookieDomain { get; set; }
        [DataMember]
        public string CookiePath { get; set; }
    }
}
