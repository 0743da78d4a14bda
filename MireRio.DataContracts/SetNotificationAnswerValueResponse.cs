/*
 * Answer value response that adds nothing to ResponseBase; its constructor is empty.
 */
using System.Runtime.Serialization;

namespace MireRio.DataContracts
{
    [DataContract]
    public class SetNotificationAnswerValueResponse : ResponseBase
    {
        public SetNotificationAnswerValueResponse()
        {
        }
    }
}
