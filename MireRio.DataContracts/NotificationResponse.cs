/*
 * Returns notifications in NotificationList, which starts empty when built through the
 * constructor.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace MireRio.DataContracts
{
    [DataContract()]
    public class NotificationResponse : ResponseBase
    {
        public NotificationResponse()
            : base()
        {
            NotificationList = new List<Notification>();
        }
        [DataMember()]
        public List<Notification> NotificationList { get; set; }
    }
}
