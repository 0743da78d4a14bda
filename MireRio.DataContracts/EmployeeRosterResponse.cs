/*
 * Roster response whose constructor gives each new instance a non-null EmployeeRoster that callers
 * can populate directly.
 */
using System.Runtime.Serialization;

namespace MireRio.DataContracts
{
    [DataContract]
    public class EmployeeRosterResponse : ResponseBase
    {
        public EmployeeRosterResponse()
        {
            this.EmployeeRoster = new EmployeeRoster();
        }

        [DataMember]
        public EmployeeRoster EmployeeRoster { get; set; }
    }
}
