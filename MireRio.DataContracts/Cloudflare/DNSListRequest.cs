/*
 * Filters a DNS record listing by name; its only member serializes under the key "Name".
 */
using System.Runtime.Serialization;
using Newtonsoft.Json;

namespace MireRio.DataContracts.Cloudflare
{
    [DataContract]
    public class DNSListRequest : CloudFlareRequestBase
    {
        [DataMember(Name = "Name")]
        public string Name { get; set; }
    }
}
