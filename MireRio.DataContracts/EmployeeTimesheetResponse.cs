/*
 * Timesheet response whose constructor starts EmployeeTimesheetList empty, so callers can add
 * entries without creating the list first.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace MireRio.DataContracts
{
    [DataContract]
    public class EmployeeTimesheetResponse : ResponseBase
    {
        public EmployeeTimesheetResponse()
        {
            EmployeeTimesheetList = new List<EmployeeTimesheet>();
        }

        [DataMember]
        public List<EmployeeTimesheet> EmployeeTimesheetList { get; set; }
    }
}
