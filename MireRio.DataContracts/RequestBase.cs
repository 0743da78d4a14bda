/*
 * Base of the request contracts here, adding a SecurityInfo plus NewGen and WebVersion to each
 * derived request.
 */
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace MireRio.DataContracts
{
    [DataContract]
    public class RequestBase
    {
        public RequestBase()
        {
            this.SecurityInfo = new SecurityInfo();
        }

        /// <summary>
        /// A public field rather than a property; DataMember serializes fields too. Only instances
        /// built with new get the constructor's default, because DataContractSerializer creates
        /// objects without running constructors.
        /// </summary>
        [DataMember]
        public SecurityInfo SecurityInfo;

        [DataMember]
        public bool NewGen { get; set; }

        [DataMember]
        public string WebVersion { get; set; }
    }
}
