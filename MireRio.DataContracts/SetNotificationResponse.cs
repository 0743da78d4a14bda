/*
 * Response that returns the integer NotificationID and QuestionID alongside ResponseBase's fields.
 */
using System.Runtime.Serialization;

namespace MireRio.DataContracts
{
    [DataContract]
    public class SetNotificationResponse : ResponseBase
    {
        [DataMember]
        public int NotificationID { get; set; }

        [DataMember]
        public int QuestionID { get; set; }
    }
}
