/*
 * Asks for notification answer values and adds no members to RequestBase.
 */
using System.Runtime.Serialization;

namespace MireRio.DataContracts
{
    [DataContract()]
    public class NotificationAnswerValueListRequest : RequestBase
    {
    }
}
