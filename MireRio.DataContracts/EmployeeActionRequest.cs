/*
 * Request contract with an All switch, an optional ID, a filename and further switches. Explicit
 * Name values fix most wire names so renaming those properties does not change the contract;
 * MobileFrameName uses its property name.
 */
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace MireRio.DataContracts
{
    [DataContract]
    public class EmployeeActionRequest : RequestBase
    {
        [DataMember(Name = "All")]
        public bool All { get; set; }

        [DataMember(Name = "ID")]
        public int? ID { get; set; }

        [DataMember(Name = "Filename")]
        public string Filename { get; set; }

        /// <summary>
        /// True exactly when ID has a value. It has no DataMember and is XmlIgnore'd, so neither
        /// serializer writes it, and its name follows the XmlSerializer pattern where a member
        /// called &lt;name&gt;Specified decides whether &lt;name&gt; is emitted.
        /// </summary>
        [XmlIgnore()]
        public bool IDSpecified
        {
            get { return (this.ID.HasValue && this.ID.HasValue); }
        }

        [DataMember(Name = "DebugJavaScript")]
        public bool DebugJavaScript { get; set; }

        [DataMember(Name = "Run")]
        public bool Run { get; set; }

        [DataMember]
        public string MobileFrameName { get; set; }
    }
}
