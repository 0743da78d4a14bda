/*
 * Returns a WorkArea and a list of PunchClock entries. The list starts empty on construction,
 * while WorkArea stays null until set.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace MireRio.DataContracts
{
    [DataContract()]
    public class EmployeePunchClocksResponse : ResponseBase
    {
        public EmployeePunchClocksResponse()
            : base()
        {
            PunchClocks = new List<PunchClock>();
        }
        [DataMember()]
        public WorkArea WorkArea { get; set; }
        [DataMember()]
        public List<PunchClock> PunchClocks { get; set; }
    }
}
