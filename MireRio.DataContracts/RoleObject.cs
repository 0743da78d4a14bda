/*
 * Per-object permission entry with a name and read, add, edit and delete flags.
 */
using System.Runtime.Serialization;

namespace MireRio.DataContracts
{
    [DataContract]
    public class RoleObject
    {
        /// <summary>
        /// The property is called Index, but it is serialized under the name ID, so payloads carry
        /// ID while code reads Index.
        /// </summary>
        [DataMember(Name = "ID")]
        public string Index { get; set; }

        [DataMember(Name = "Name")]
        public string Name { get; set; }

        [DataMember(Name = "Read")]
        public bool Read { get; set; }

        [DataMember(Name = "Add")]
        public bool Add { get; set; }

        [DataMember(Name = "Edit")]
        public bool Edit { get; set; }

        [DataMember(Name = "Delete")]
        public bool Delete { get; set; }
    }
}
