/*
 * Request for employee leave uploads. It selects all records or one ID, says whether a URL is
 * wanted, and gives an optional date range.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace MireRio.DataContracts
{
    [DataContract]
    public class EmployeeLeaveUploadRequest : RequestBase
    {
        [DataMember(Name = "All")]
        public bool All { get; set; }

        [DataMember(Name = "ID")]
        public int? ID { get; set; }

        [DataMember(Name = "ProvideUrl")]
        public bool ProvideUrl { get; set; }

        [DataMember]
        public DateTime? StartDate { get; set; }

        [DataMember]
        public DateTime? EndDate { get; set; }

        /// <summary>
        /// By the XmlSerializer naming convention, IDSpecified decides whether ID is written: ID =
        /// 42 gives true, while null gives false and the element is omitted. XmlIgnore keeps the
        /// flag itself out of the XML.
        /// </summary>
        [XmlIgnore()]
        public bool IDSpecified { get { return ID != null && ID.HasValue; } }

        [XmlIgnore()]
        public bool StartDateSpecified { get { return StartDate != null && StartDate.HasValue; } }

        [XmlIgnore()]
        public bool EndDateSpecified { get { return EndDate != null && EndDate.HasValue; } }
    }
}
