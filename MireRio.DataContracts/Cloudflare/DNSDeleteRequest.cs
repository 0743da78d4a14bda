/*
 * Names the DNS record to delete; it is serialized under the JSON key "name".
 */
using System.Runtime.Serialization;
using Newtonsoft.Json;

namespace MireRio.DataContracts.Cloudflare
{
    [DataContract]
    public class DNSDeleteRequest : CloudFlareRequestBase
    {
        [JsonProperty("name")]
        public string Name { get; set; }
    }
}
