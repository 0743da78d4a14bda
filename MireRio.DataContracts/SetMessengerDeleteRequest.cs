/*
 * Request contract with one non-nullable int ID, so an unset value serializes as 0.
 */
using System.Runtime.Serialization;

namespace MireRio.DataContracts
{
    [DataContract]
    public class SetMessengerDeleteRequest : RequestBase
    {
        [DataMember]
        public int ID { get; set; }
    }
}
