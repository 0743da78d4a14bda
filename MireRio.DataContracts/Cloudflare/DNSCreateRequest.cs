/*
 * Carries the fields of a Cloudflare DNS record to create, which Newtonsoft.Json writes under the
 * snake-case keys named in each attribute.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Newtonsoft.Json;

namespace MireRio.DataContracts.Cloudflare
{
    /// <summary>
    /// With [DataContract] on the class, Newtonsoft.Json serializes only members marked
    /// [JsonProperty] or [DataMember], so a new property without either never reaches the request
    /// body.
    /// </summary>
    [DataContract]
    public class DNSCreateRequest : CloudFlareRequestBase
    {
        [JsonProperty("type")]
        public string Type { get; set; }

        [JsonProperty("name")]
        public string Name { get; set; }

        [JsonProperty("content")]
        public string Content { get; set; }

        [JsonProperty("ttl")]
        public long Ttl { get; set; }

        [JsonProperty("priority")]
        public long Priority { get; set; }

        [JsonProperty("proxied")]
        public bool Proxied { get; set; }

        [JsonProperty("comment")]
        public string Comment { get; set; }

        [JsonProperty("tags")]
        public List<string> Tags { get; set; }
    }
}
