/*
 * Wraps the parsed Cloudflare reply to a delete call, exposed under the data member name DNS.
 */
using Newtonsoft.Json;
using System.Runtime.Serialization;

namespace MireRio.DataContracts.Cloudflare
{
    [DataContract]
    public class DNSDeleteResponse : CloudFlareResponseBase
    {
        [DataMember(Name = "DNS")]
        public DNS DNS { get; set; }
    }
}
