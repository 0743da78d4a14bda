/*
 * Session ID and URL strings. The empty constructor adds nothing to default initialization.
 */
using System.Runtime.Serialization;

namespace MireRio.DataContracts
{
    [DataContract]
    public class SessionInfo
    {
        public SessionInfo()
        {
        }

        [DataMember]
        public string ID { get; set; }

        [DataMember]
        public string Url { get; set; }
    }
}
