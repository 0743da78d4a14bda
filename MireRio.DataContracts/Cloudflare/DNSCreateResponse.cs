/*
 * Wraps the parsed Cloudflare reply to a create call in the shared response base.
 */
using System.Runtime.Serialization;
using Newtonsoft.Json;

namespace MireRio.DataContracts.Cloudflare
{
    [DataContract]
    public class DNSCreateResponse : CloudFlareResponseBase
    {
        [DataMember(Name = "DNS")]
        public DNS DNS { get; set; }
    }
}
