/*
 * Data contract for a button with a caption, a handle and a name, all strings serialized under
 * their property names.
 */
using System.Runtime.Serialization;

namespace MireRio.DataContracts
{
    [DataContract]
    public class Button
    {
        [DataMember]
        public string Caption { get; set; }

        [DataMember]
        public string Handle { get; set; }

        [DataMember]
        public string Name { get; set; }
    }
}
