/*
 * Response contract returning a single int MessengerID, which is 0 when unset.
 */
using System.Runtime.Serialization;

namespace MireRio.DataContracts
{
    [DataContract]
    public class SetMessengerResponse : ResponseBase
    {
        [DataMember]
        public int MessengerID { get; set; }
    }
}
