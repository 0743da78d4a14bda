/*
 * Request contract with an All switch and an optional ID, both under explicit wire names.
 */
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace MireRio.DataContracts
{
    [DataContract]
    public class EmployeeReminderRequest : RequestBase
    {
        [DataMember(Name = "All")]
        public bool All { get; set; }
        [DataMember(Name = "ID")]
        public int? ID { get; set; }
        /// <summary>
        /// True exactly when ID has a value; XmlIgnore keeps this helper flag out of XML output.
        /// </summary>
        [XmlIgnore()]
        public bool IDSpecified
        {
            get { return (this.ID.HasValue && this.ID.HasValue); }
        }
    }
}
