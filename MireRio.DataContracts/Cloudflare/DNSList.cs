/*
 * Models the Cloudflare JSON for listing DNS records. DNSList holds an array of Result records
 * with the status flag, errors, messages and paging. Result, Meta and ResultInfo are also used by
 * the single-record DNS type, so a change to them affects both shapes.
 */
using Newtonsoft.Json;

namespace MireRio.DataContracts.Cloudflare
{
    using System;


    public class DNSList
    {
        [JsonProperty("result")]
        public Result[] Result { get; set; }

        [JsonProperty("success")]
        public bool Success { get; set; }

        [JsonProperty("errors")]
        public object[] Errors { get; set; }

        [JsonProperty("messages")]
        public object[] Messages { get; set; }

        [JsonProperty("result_info")]
        public ResultInfo ResultInfo { get; set; }
    }

    /// <summary>
    /// One DNS record as Cloudflare returns it, holding server-assigned fields such as the id, the
    /// zone and the created and modified timestamps alongside the name, type and content.
    /// </summary>
    public class Result
    {
        [JsonProperty("id")]
        public string ID { get; set; }

        [JsonProperty("zone_id")]
        public string ZoneID { get; set; }

        [JsonProperty("zone_name")]
        public string ZoneName { get; set; }

        [JsonProperty("name")]
        public string Name { get; set; }

        [JsonProperty("type")]
        public string Type { get; set; }

        [JsonProperty("content")]
        public string Content { get; set; }

        [JsonProperty("proxiable")]
        public bool Proxiable { get; set; }

        [JsonProperty("proxied")]
        public bool Proxied { get; set; }

        [JsonProperty("ttl")]
        public long Ttl { get; set; }

        [JsonProperty("locked")]
        public bool Locked { get; set; }

        [JsonProperty("meta")]
        public Meta Meta { get; set; }

        /// <summary>
        /// Newtonsoft.Json parses this from the timestamp string; as a non-nullable struct, a
        /// missing field leaves DateTimeOffset.MinValue rather than null.
        /// </summary>
        [JsonProperty("created_on")]
        public DateTimeOffset CreatedOn { get; set; }

        [JsonProperty("modified_on")]
        public DateTimeOffset ModifiedOn { get; set; }
    }

    /// <summary>
    /// Metadata flags Cloudflare attaches to a record, such as whether it was added automatically
    /// or is managed by another service.
    /// </summary>
    public class Meta
    {
        [JsonProperty("auto_added")]
        public bool AutoAdded { get; set; }

        [JsonProperty("managed_by_apps")]
        public bool ManagedByApps { get; set; }

        [JsonProperty("managed_by_argo_tunnel")]
        public bool ManagedByArgoTunnel { get; set; }

        [JsonProperty("source")]
        public string Source { get; set; }
    }

    /// <summary>
    /// Paging block of a list reply: Count is the number of records on this page and TotalCount the
    /// number across all pages, so reading every record means fetching pages 1 through TotalPages.
    /// </summary>
    public class ResultInfo
    {
        [JsonProperty("page")]
        public long Page { get; set; }

        [JsonProperty("per_page")]
        public long PerPage { get; set; }

        [JsonProperty("count")]
        public long Count { get; set; }

        [JsonProperty("total_count")]
        public long TotalCount { get; set; }

        [JsonProperty("total_pages")]
        public long TotalPages { get; set; }
    }
}
