/*
 * Selects employee reports by an All flag, an optional ID or a file name. Run, DebugJavaScript, a
 * Button and a mobile frame name travel with the selection, mostly under pinned wire names.
 */
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace MireRio.DataContracts
{
    [DataContract()]
    public class EmployeeReportRequest : RequestBase
    {
        [DataMember(Name = "All")] public bool All { get; set; } 
        [DataMember(Name = "ID")] public int? ID { get; set; }
        [DataMember(Name = "Filename")] public string Filename { get; set; }
        /// <summary>
        /// IDSpecified is true only when ID has a value, for example false for null. It is never
        /// serialized itself.
        /// </summary>
        [XmlIgnore()] public bool IDSpecified { get { return ID != null && ID.HasValue; } }
        [DataMember(Name = "DebugJavaScript")] public bool DebugJavaScript { get; set; }
        [DataMember(Name = "Run")] public bool Run { get; set; }
        [DataMember(Name = "Button")] public Button Button { get; set; }
        [DataMember()] public string MobileFrameName { get; set; }
    }
}
