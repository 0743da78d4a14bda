/*
 * Request carrying one Value string on top of RequestBase's fields. Its constructor does nothing
 * extra.
 */
using System.Runtime.Serialization;

namespace MireRio.DataContracts
{
    [DataContract]
    public class SetNotificationAnswerValueRequest : RequestBase
    {
        public SetNotificationAnswerValueRequest()
        {
        }

        [DataMember]
        public string Value { get; set; }
    }
}
