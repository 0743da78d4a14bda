/*
 * Selects work areas using the Secure and All flags, an optional ID and a StartDate, each under a
 * pinned wire name.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace MireRio.DataContracts
{
    [DataContract()]
    public class WorkAreaRequest : RequestBase
    {
        [DataMember(Name = "Secure")] public bool Secure { get; set; }
        [DataMember(Name = "All")] public bool All { get; set; }
        [DataMember(Name = "ID")] public int? ID { get; set; }
        [DataMember(Name = "StartDate")] public DateTime StartDate { get; set; }
        /// <summary>
        /// IDSpecified is true only when ID has a value, and it is not serialized.
        /// </summary>
        [XmlIgnore()]public bool IDSpecified { get { return ID != null && ID.HasValue; } }
    }
}
