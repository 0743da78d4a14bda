/*
 * Response contract that adds a single serialized Url string to ResponseBase's fields.
 */
using System.Runtime.Serialization;

namespace MireRio.DataContracts
{
    [DataContract]
    public class AuthenticationUrlResponse : ResponseBase
    {
        [DataMember]
        public string Url { get; set; }
    }
}
