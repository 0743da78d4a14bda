/*
 * Timesheet request with All and ProvideUrl flags, an optional ID and an optional date range. The
 * flags and filters are independent fields, and nothing here rejects conflicting combinations.
 * Specified flags report which nullable values are present.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace MireRio.DataContracts
{
    [DataContract]
    public class EmployeeTimesheetRequest : RequestBase
    {
        [DataMember(Name = "All")]
        public bool All { get; set; }

        [DataMember(Name = "ProvideUrl")]
        public bool ProvideUrl { get; set; }

        [DataMember(Name = "ID")]
        public int? ID { get; set; }

        [DataMember]
        public DateTime? StartDate { get; set; }

        [DataMember]
        public DateTime? EndDate { get; set; }

        #region Convenience Properties
        /// <summary>
        /// XmlSerializer's Specified pattern: while ID is null it is left out of XML. The same
        /// applies to the two date flags below.
        /// </summary>
        [XmlIgnore]
        public bool IDSpecified { get { return ID.HasValue && ID.HasValue; } }

        [XmlIgnore]
        public bool StartDateSpecified { get { return StartDate.HasValue && StartDate.HasValue; } }

        [XmlIgnore]
        public bool EndDateSpecified { get { return EndDate.HasValue && EndDate.HasValue; } }

        #endregion
    }
}
