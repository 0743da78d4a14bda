/*
 * Request contract with one optional int serialized under the name ID.
 */
using System.Runtime.Serialization;

namespace MireRio.DataContracts
{
    [DataContract]
    public class MessengerThreadRequest : RequestBase
    {
        [DataMember(Name = "ID")]
        public int? ID { get; set; }
    }
}
