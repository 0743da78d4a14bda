/*
 * Request contract that adds a single serialized Description string to RequestBase's shared
 * fields.
 */
using System.Runtime.Serialization;

namespace MireRio.DataContracts
{
    [DataContract]
    public class AuthenticationUrlRequest : RequestBase
    {
        [DataMember]
        public string Description { get; set; }
    }
}
