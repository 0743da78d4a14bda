/*
 * Authentication response contract that adds one serialized Security value to ResponseBase's
 * fields.
 */
using System.Runtime.Serialization;

namespace MireRio.DataContracts
{
    [DataContract]
    public class AuthenticationResponse : ResponseBase
    {
        [DataMember]
        public Security Security { get; set; }
    }
}
