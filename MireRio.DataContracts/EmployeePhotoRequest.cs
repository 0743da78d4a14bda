/*
 * Request for employee photos, either for all employees or for one ID.
 */
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace MireRio.DataContracts
{
    [DataContract]
    public class EmployeePhotoRequest : RequestBase
    {
        [DataMember(Name = "All")]
        public bool All { get; set; }

        [DataMember(Name = "ID")]
        public int? ID { get; set; }

        /// <summary>
        /// Tells XmlSerializer to write ID only when it has a value.
        /// </summary>
        [XmlIgnore()]
        public bool IDSpecified { get { return ID != null && ID.HasValue; } }
    }
}
