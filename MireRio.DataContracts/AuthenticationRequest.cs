/*
 * Authentication request contract that adds one serialized Security value to RequestBase's shared
 * fields.
 */
using System.Runtime.Serialization;

namespace MireRio.DataContracts
{
    [DataContract]
    public class AuthenticationRequest : RequestBase
    {
        [DataMember]
        public Security Security { get; set; } 
    }
}
