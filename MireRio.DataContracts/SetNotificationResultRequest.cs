/*
 * Notification result request naming a notification ID, a question ID and a chosen answer value
 * ID, plus a comment string.
 */
using System.Runtime.Serialization;

namespace MireRio.DataContracts
{
    [DataContract]
    public class SetNotificationResultRequest : RequestBase
    {
        [DataMember]
        public int ID { get; set; }

        [DataMember]
        public int QuestionID { get; set; }

        [DataMember]
        public int AnswerValueID { get; set; }

        [DataMember]
        public string Comment { get; set; }
    }
}
