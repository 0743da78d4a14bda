/*
 * Data contract for an employee's shift status: an ID and two flags, IsAvailable and IsConfirmed,
 * both false by default.
 */
using System.Runtime.Serialization;

namespace MireRio.DataContracts
{
    [DataContract]
    public class EmployeeShift
    {
        [DataMember(Name = "ID")]
        public int ID { get; set; }

        [DataMember(Name = "IsAvailable")]
        public bool IsAvailable { get; set; }

        [DataMember(Name = "IsConfirmed")]
        public bool IsConfirmed { get; set; }
    }
}
