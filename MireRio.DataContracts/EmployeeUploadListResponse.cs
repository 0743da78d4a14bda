/*
 * Response that returns leave and timesheet lists together. There is no constructor, so both lists
 * start null, unlike the single-list upload responses.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace MireRio.DataContracts
{
    [DataContract]
    public class EmployeeUploadListResponse : ResponseBase
    {
        [DataMember]
        public List<EmployeeLeave> EmployeeLeaveList { get; set; }

        [DataMember]
        public List<EmployeeTimesheet> EmployeeTimesheetList { get; set; }
    }
}
