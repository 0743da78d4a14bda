/*
 * A shift with start and end times as strings, a nullable decimal quantity and a leave reason.
 * Quantity can be absent here, unlike the int on partial leave entries.
 */
using System.Runtime.Serialization;

namespace MireRio.DataContracts
{
    [DataContract]
    public class EmployeeRosterShift
    {
        [DataMember]
        public string StartTime { get; set; }

        [DataMember]
        public string EndTime { get; set; }

        [DataMember]
        public decimal? Quantity { get; set; }

        [DataMember]
        public EmployeeLeaveReason Reason { get; set; }
    }
}
