/*
 * Result of a CloudFlare call as a success flag and a message, with an empty public constructor.
 */
using System.Runtime.Serialization;

namespace MireRio.DataContracts
{
    [DataContract]
    public class CloudFlareResponseBase
    {
        public CloudFlareResponseBase()
        {
        }

        public bool Success { get; set; }

        public string Message { get; set; }
    }
}
