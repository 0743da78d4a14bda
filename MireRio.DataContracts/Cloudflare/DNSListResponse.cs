/*
 * Wraps the list of DNS records Cloudflare returned, together with the shared response base
 * fields.
 */
using System.Runtime.Serialization;
using Newtonsoft.Json;

namespace MireRio.DataContracts.Cloudflare
{
    [DataContract]
    public class DNSListResponse : CloudFlareResponseBase
    {
        [DataMember(Name = "DNSList")]
        public DNSList DNSList { get; set; }
    }
}
