/*
 * Requests counts of incomplete notifications. The constructor only chains to RequestBase and adds
 * no members.
 */
using System.Runtime.Serialization;


namespace MireRio.DataContracts
{
    [DataContract()]
    public class NotificationIncompleteCountRequest : RequestBase
    {
        public NotificationIncompleteCountRequest()
            : base()
        {
        }
    }
}
