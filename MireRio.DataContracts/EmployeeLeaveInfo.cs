/*
 * Serializable ID, description and value triple. Value is always kept as a string, whatever it
 * represents.
 */
using System.Runtime.Serialization;

namespace MireRio.DataContracts
{
    [DataContract]
    public class EmployeeLeaveInfo
    {
        [DataMember]
        public int ID { get; set; }

        [DataMember]
        public string Description { get; set; }

        [DataMember]
        public string Value { get; set; }
    }
}
