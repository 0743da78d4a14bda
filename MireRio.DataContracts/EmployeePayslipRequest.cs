/*
 * Payslip request with an All flag, a filename and an optional ID. Nothing here relates All to ID,
 * so both can be set together.
 */
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace MireRio.DataContracts
{
    [DataContract]
    public class EmployeePayslipRequest : RequestBase
    {
        [DataMember(Name = "All")]
        public bool All { get; set; }

        [DataMember(Name = "Filename")]
        public string Filename { get; set; }

        [DataMember(Name = "ID")]
        public int? ID { get; set; }

        #region Convenience Properties
        /// <summary>
        /// Uses XmlSerializer's Specified pattern, so ID is omitted from XML while it is null.
        /// </summary>
        [XmlIgnore]
        public bool IDSpecified { get { return ID.HasValue && ID.HasValue; } }

        #endregion
    }
}
