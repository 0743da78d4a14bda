/*
 * Returns NotificationAnswerValue entries in Answers, which the constructor starts empty once
 * ResponseBase is constructed.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace MireRio.DataContracts
{
    [DataContract()]
    public class NotificationAnswerValueListResponse : ResponseBase
    {
        public NotificationAnswerValueListResponse()
            : base()
        {
            Answers = new List<NotificationAnswerValue>();
        }
        [DataMember()]
        public List<NotificationAnswerValue> Answers { get; set; }
    }
}
