/*
 * Request for employee timesheet uploads, using the same selectors as the leave request: all
 * records or one ID, whether to provide a URL, and an optional date range.
 */
using System;

using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace MireRio.DataContracts
{
    [DataContract]
    public class EmployeeTimesheetUploadRequest : RequestBase
    {
        [DataMember(Name = "All")]
        public bool All { get; set; }

        [DataMember(Name = "ProvideUrl")]
        public bool ProvideUrl { get; set; }

        /// <summary>
        /// Declaration order does not change the wire form, because DataContractSerializer orders
        /// members that have no explicit Order alphabetically.
        /// </summary>
        [DataMember(Name = "ID")]
        public int? ID { get; set; }

        [DataMember]
        public DateTime? StartDate { get; set; }

        [DataMember]
        public DateTime? EndDate { get; set; }

        /// <summary>
        /// XmlSerializer writes ID, StartDate and EndDate only when their flags are true, which is
        /// when each has a value.
        /// </summary>
        [XmlIgnore()]
        public bool IDSpecified { get { return ID != null && ID.HasValue; } }

        [XmlIgnore()]
        public bool StartDateSpecified { get { return StartDate != null && StartDate.HasValue; } }

        [XmlIgnore()]
        public bool EndDateSpecified { get { return EndDate != null && EndDate.HasValue; } }
    }
}
