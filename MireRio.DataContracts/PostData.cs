/*
 * Envelope of data members: credentials, session info, a request string, an application name, an
 * IP string and a hosted-login GUID string.
 */
using System.Runtime.Serialization;

namespace MireRio.DataContracts
{
    [DataContract]
    public class PostData
    {
        public PostData()
        {
        }

        [DataMember]
        public MireRioCredentials TFCredentials { get; set; }

        [DataMember]
        public SessionInfo SessionInfo { get; set; }

        /// <summary>
        /// Request is a plain string, so any structured payload inside it must be serialized on its
        /// own and nested as text.
        /// </summary>
        [DataMember]
        public string Request { get; set; }

        [DataMember]
        public string Application { get; set; }

        [DataMember]
        public string IP { get; set; }

        [DataMember]
        public string HostedLoginGuid { get; set; }
    }
}
