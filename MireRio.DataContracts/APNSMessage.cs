/*
 * Describes an Apple push notification payload for Newtonsoft.Json. APNSMessage is the top-level
 * object: its Aps property is written under the key aps and holds an APNSMessageBody, while Url
 * and Subject sit beside it at the top level. Each attribute gives the exact JSON key, and members
 * set to ignore nulls are left out of the output when null.
 */
using Newtonsoft.Json;

namespace MireRio.DataContracts
{
    public class APNSMessageBody
    {
        /// <summary>
        /// Sound name a caller may assign to Sound. Nothing in the class applies it, so Sound stays
        /// null, and is omitted, unless it is set.
        /// </summary>
        public const string DefaultSound = "sound.caf";
        [JsonProperty(PropertyName = "alert", NullValueHandling = NullValueHandling.Ignore)]
        public string Alert { get; set; }
        [JsonProperty(PropertyName = "badge", NullValueHandling = NullValueHandling.Ignore)]
        public int? Badge { get; set; }
        [JsonProperty(PropertyName = "sound", NullValueHandling = NullValueHandling.Ignore)]
        public string Sound { get; set; }
        [JsonProperty(PropertyName = "content-available", NullValueHandling = NullValueHandling.Ignore)]
        public int ContentAvailable { get; set; }
        [JsonProperty(PropertyName = "category", NullValueHandling = NullValueHandling.Ignore)]
        public string Category { get; set; }
    }

    public class APNSMessage
    {
        [JsonProperty(PropertyName = "aps")]
        public APNSMessageBody Aps { get; set; }
        [JsonProperty(PropertyName = "url", NullValueHandling = NullValueHandling.Ignore)]
        public string Url { get; set; }
        [JsonProperty(PropertyName = "subject", NullValueHandling = NullValueHandling.Ignore)]
        public string Subject { get; set; }
    }
}
