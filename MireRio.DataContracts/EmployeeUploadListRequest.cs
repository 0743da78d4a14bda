/*
 * Request for employee upload lists on a given date, either for all employees or for one ID.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace MireRio.DataContracts
{
    [DataContract]
    public class EmployeeUploadListRequest : RequestBase
    {
        /// <summary>
        /// Non-nullable, so it is always sent, as DateTime.MinValue if it was never set.
        /// </summary>
        [DataMember(Name = "Date")]
        public DateTime Date { get; set; }

        [DataMember(Name = "All")]
        public bool All { get; set; }

        [DataMember(Name = "ID")]
        public int? ID { get; set; }

        [XmlIgnore()]
        public bool IDSpecified { get { return ID != null && ID.HasValue; } }
    }
}
