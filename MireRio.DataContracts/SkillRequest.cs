/*
 * Selects skills by an All flag or an optional ID, with a StartDate that reads DateTime.MinValue
 * when unset.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace MireRio.DataContracts
{
    [DataContract()]
    public class SkillRequest : RequestBase
    {
        [DataMember(Name = "All")]
        public bool All { get; set; }

        [DataMember(Name = "ID")]
        public int? ID { get; set; }

        [DataMember(Name = "StartDate")]
        public DateTime StartDate { get; set; }
        
        /// <summary>
        /// True only when ID holds a value; it is never serialized.
        /// </summary>
        [XmlIgnore()]
        public bool IDSpecified { get { return ID != null && ID.HasValue; } }
    }
}
