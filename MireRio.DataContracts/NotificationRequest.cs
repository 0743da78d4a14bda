/*
 * Selects notifications by an optional ID and an optional StartDate/EndDate range.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace MireRio.DataContracts
{
    [DataContract()]
    public class NotificationRequest : RequestBase
    {
        [DataMember(Name = "ID")] public int? ID { get; set; }
        [DataMember()] public DateTime? StartDate { get; set; }
        [DataMember()] public DateTime? EndDate { get; set; }
        /// <summary>
        /// Each ...Specified property is true only when its nullable holds a value, so a null
        /// StartDate gives false. [XmlIgnore] and the lack of [DataMember] keep all three off the
        /// wire.
        /// </summary>
        [XmlIgnore()] public bool IDSpecified { get { return ID != null && ID.HasValue; } }
        [XmlIgnore()] public bool StartDateSpecified { get { return StartDate != null && StartDate.HasValue; } }
        [XmlIgnore()] public bool EndDateSpecified { get { return EndDate != null && EndDate.HasValue; } }
    }
}
