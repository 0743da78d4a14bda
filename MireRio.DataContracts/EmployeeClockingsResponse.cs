/*
 * Clockings response whose constructor gives each new instance a non-null EmployeeClockings, so
 * callers can fill it in without creating one first.
 */
using System.Runtime.Serialization;

namespace MireRio.DataContracts
{
    [DataContract]
    public class EmployeeClockingsResponse : ResponseBase
    {
        public EmployeeClockingsResponse()
        {
            this.EmployeeClockings = new EmployeeClockings();
        }

        [DataMember]
        public EmployeeClockings EmployeeClockings { get; set; }
    }
}
