/*
 * Response contract returning one MessengerThread, null unless the producer assigns it.
 */
using System.Runtime.Serialization;

namespace MireRio.DataContracts
{
    [DataContract]
    public class MessengerThreadResponse : ResponseBase
    {
        [DataMember]
        public MessengerThread MessengerThread { get; set; }
    }
}
