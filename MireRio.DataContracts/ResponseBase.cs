/*
 * Fields every response inherits: a Log of business messages, which the constructor creates empty
 * so callers can add to it, and SessionInfo.
 */
using System.Runtime.Serialization;

namespace MireRio.DataContracts
{
    /// <summary>
    /// Base class for all responses.
    /// </summary>
    [DataContract]
    public class ResponseBase
    {
        public ResponseBase()
        {
            this.Log = new BusinessMessages();
        }

        [DataMember]
        public BusinessMessages Log { get; set; }

        [DataMember]
        public SessionInfo SessionInfo { get; set; }
    }
}
