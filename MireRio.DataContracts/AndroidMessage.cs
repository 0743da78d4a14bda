/*
 * Models an Android push payload for Newtonsoft.Json: AndroidMessage wraps an AndroidMessageBody
 * under the key data, and the body keeps the capitalized keys Title, Alert and Url.
 */
using Newtonsoft.Json;

namespace MireRio.DataContracts
{
    public class AndroidMessageBody
    {
        [JsonProperty(PropertyName = "Title", NullValueHandling = NullValueHandling.Ignore)]
        public string Title { get; set; }

        [JsonProperty(PropertyName = "Alert", NullValueHandling = NullValueHandling.Ignore)]
        public string Alert { get; set; }

        [JsonProperty(PropertyName = "Url", NullValueHandling = NullValueHandling.Ignore)]
        public string Url { get; set; }
    }

    public class AndroidMessage
    {
        /// <summary>
        /// A null body drops the data key entirely.
        /// </summary>
        [JsonProperty(PropertyName = "data", NullValueHandling = NullValueHandling.Ignore)]
        public AndroidMessageBody Data { get; set; }
    }
}
