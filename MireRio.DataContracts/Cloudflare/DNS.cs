/*
 * Maps the JSON body Cloudflare returns for a single DNS record call: a success flag, error and
 * message arrays, one Result and paging info.
 */
using Newtonsoft.Json;

namespace MireRio.DataContracts.Cloudflare
{
    public class DNS
    {
        [JsonProperty("result")]
        public Result Result { get; set; }

        [JsonProperty("success")]
        public bool Success { get; set; }

        [JsonProperty("errors")]
        public object[] Errors { get; set; }

        [JsonProperty("messages")]
        public object[] Messages { get; set; }

        [JsonProperty("result_info")]
        public ResultInfo ResultInfo { get; set; }
    }
}
