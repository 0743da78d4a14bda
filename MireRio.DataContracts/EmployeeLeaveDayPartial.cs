/*
 * A part-day leave entry with its own reason and comment, start and end times held as unparsed
 * strings, and a whole-number quantity.
 */
using System.Runtime.Serialization;

namespace MireRio.DataContracts
{
    [DataContract]
    public class EmployeeLeaveDayPartial
    {
        [DataMember]
        public int ID { get; set; }

        [DataMember]
        public EmployeeLeaveReason Reason { get; set; }

        [DataMember]
        public string Comment { get; set; }

        [DataMember]
        public string StartTime { get; set; }

        [DataMember]
        public string EndTime { get; set; }

        [DataMember]
        public int Quantity { get; set; }
    }
}
