/*
 * Role request with an All flag and an optional role index.
 */
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace MireRio.DataContracts
{
    [DataContract]
    public class RoleRequest : RequestBase
    {
        [DataMember(Name = "All")]
        public bool All { get; set; }

        [DataMember(Name = "Index")]
        public int? Index { get; set; }

        #region Convenience Properties
        /// <summary>
        /// Follows XmlSerializer's Specified pattern, so Index is omitted from XML while it is
        /// null.
        /// </summary>
        [XmlIgnore]
        public bool IndexSpecified { get { return Index.HasValue && Index.HasValue; } }

        #endregion
    }
}
