/*
 * Request contract with an int ID and a SendNotification switch; when unset, they serialize as 0
 * and false.
 */
using System.Runtime.Serialization;

namespace MireRio.DataContracts
{
    [DataContract]
    public class SetMessengerNotificationRequest : RequestBase
    {
        [DataMember]
        public int ID { get; set; }

        [DataMember]
        public bool SendNotification { get; set; }
    }
}
