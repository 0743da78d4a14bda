/*
 * Clockings request whose employee and date-range filters are all nullable, so a caller can leave
 * any of them unset. Read-only Specified flags report whether each filter holds a value.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace MireRio.DataContracts
{
    [DataContract]
    public class EmployeeClockingsRequest : RequestBase
    {
        [DataMember(Name = "EmployeeID")]
        public int? EmployeeID { get; set; }

        [DataMember]
        public DateTime? StartDate { get; set; }

        [DataMember]
        public DateTime? EndDate { get; set; }

        #region Convenience Properties
        /// <summary>
        /// Follows XmlSerializer's XxxSpecified pattern, so EmployeeID is left out of XML output
        /// while it is null. It has no DataMember, so data contract serialization skips it.
        /// </summary>
        [XmlIgnore]
        public bool EmployeeIDSpecified { get { return EmployeeID.HasValue && EmployeeID.HasValue; } }

        [XmlIgnore]
        public bool StartDateSpecified { get { return StartDate.HasValue && StartDate.HasValue; } }

        [XmlIgnore]
        public bool EndDateSpecified { get { return EndDate.HasValue && EndDate.HasValue; } }

        #endregion
    }
}
