/*
 * Shift request with an Incomplete flag and an optional date range. Either date can be null on its
 * own, and read-only Specified flags report which ones are present.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace MireRio.DataContracts
{
    [DataContract]
    public class ShiftRequest : RequestBase
    {
        [DataMember(Name = "Incomplete")]
        public bool Incomplete { get; set; }

        [DataMember]
        public DateTime? StartDate { get; set; }

        [DataMember]
        public DateTime? EndDate { get; set; }

        #region Convenience Properties
        /// <summary>
        /// XmlSerializer's Specified pattern: StartDate is dropped from XML while null, and
        /// EndDateSpecified does the same for EndDate.
        /// </summary>
        [XmlIgnore]
        public bool StartDateSpecified { get { return StartDate.HasValue && StartDate.HasValue; } }

        [XmlIgnore]
        public bool EndDateSpecified { get { return EndDate.HasValue && EndDate.HasValue; } }

        #endregion
    }
}
