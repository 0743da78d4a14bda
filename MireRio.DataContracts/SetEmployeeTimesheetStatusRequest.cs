/*
 * Request to move the timesheet named by ID to a new Enums.EmployeeTimesheetStatus, with an
 * attached comment string.
 */
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace MireRio.DataContracts
{
    [DataContract]
    public class SetEmployeeTimesheetStatusRequest : RequestBase
    {
        [DataMember]
        public int ID { get; set; }

        [DataMember]
        public Enums.EmployeeTimesheetStatus Status { get; set; }

        [DataMember]
        public string Comment { get; set; }
    }
}
