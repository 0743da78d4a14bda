/*
 * Describes one job level, as held by JobMatrix's four level members, using five strings: list,
 * name, plural, code and description.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace MireRio.DataContracts
{
    [DataContract]
    public class JobLevel
    {
        /// <summary>
        /// List is a single string here, not a collection.
        /// </summary>
        [DataMember]
        public string List { get; set; }

        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public string Plural { get; set; }

        [DataMember]
        public string Code { get; set; }

        [DataMember]
        public string Description { get; set; }
    }
}
