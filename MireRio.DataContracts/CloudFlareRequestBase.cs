/*
 * Request base for CloudFlare calls, holding an email, an auth key, a token and a zone ID.
 */
using System.Runtime.Serialization;

namespace MireRio.DataContracts
{
    [DataContract]
    public class CloudFlareRequestBase
    {
        /// <summary>
        /// These are public fields, not properties; with DataMember they serialize the same way
        /// properties do.
        /// </summary>
        [DataMember]
        public string Email;
        [DataMember]
        public string AuthKey;
        [DataMember]
        public string Token;
        [DataMember]
        public string ZoneID;
    }
}
