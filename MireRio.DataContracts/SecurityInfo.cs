/*
 * Role string and CanOverride flag that RequestBase attaches to each request it builds.
 */
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace MireRio.DataContracts
{
    [DataContract]
    public class SecurityInfo
    {
        [DataMember]
        public string Role { get; set; }

        [DataMember]
        public bool CanOverride { get; set; }
    }
}
