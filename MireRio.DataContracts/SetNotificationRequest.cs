/*
 * Notification request whose constructor gives each new instance a non-null Notification to fill
 * before sending.
 */
using System.Runtime.Serialization;

namespace MireRio.DataContracts
{
    [DataContract]
    public class SetNotificationRequest : RequestBase
    {
        public SetNotificationRequest()
        {
            this.Notification = new Notification();
        }

        [DataMember]
        public Notification Notification { get; set; }
    }
}
