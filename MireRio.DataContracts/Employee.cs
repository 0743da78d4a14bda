/*
 * Serializable data contract holding an integer ID, a code, a description and a WorkArea, each
 * marked as a data member.
 */
using System.Runtime.Serialization;

namespace MireRio.DataContracts
{
    [DataContract]
    public class Employee
    {
        [DataMember]
        public int ID { get; set; }

        [DataMember]
        public string Code { get; set; }

        [DataMember]
        public string Description { get; set; }

        [DataMember]
        public WorkArea WorkArea { get; set; }
    }
}
