/*
 * Request to move the leave record named by ID to a new Enums.EmployeeLeaveStatus, with a comment
 * string.
 */
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace MireRio.DataContracts
{
    [DataContract]
    public class SetEmployeeLeaveStatusRequest : RequestBase
    {
        [DataMember]
        public int ID { get; set; }

        [DataMember]
        public Enums.EmployeeLeaveStatus Status { get; set; }

        [DataMember]
        public string Comment { get; set; }
    }
}
