/*
 * Serializable table cell with name, subname and value strings, heading and footer flags, an
 * alignment string and an integer width. Row holds lists of these cells.
 */
using System.Runtime.Serialization;

namespace MireRio.DataContracts
{
    [DataContract]
    public class Column
    {
        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public string SubName { get; set; }

        [DataMember]
        public string Value { get; set; }

        [DataMember]
        public bool Heading { get; set; }

        [DataMember]
        public bool Footer { get; set; }

        [DataMember]
        public string Alignment { get; set; }

        [DataMember]
        public int Width { get; set; }
    }
}
