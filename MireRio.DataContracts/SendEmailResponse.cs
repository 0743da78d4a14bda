/*
 * The reply to SendEmailRequest; it adds no members to ResponseBase.
 */
using System.Runtime.Serialization;

namespace MireRio.DataContracts
{
    [DataContract()]
    public class SendEmailResponse : ResponseBase
    {
    }
}
