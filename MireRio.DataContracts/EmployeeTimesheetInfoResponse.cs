/*
 * Returns employee timesheet entries with their StartDate and a ShowDate flag. The list starts
 * empty on construction, while a deserialized response may leave it null.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace MireRio.DataContracts
{
    [DataContract()]
    public class EmployeeTimesheetInfoResponse : ResponseBase
    {
        public EmployeeTimesheetInfoResponse()
            : base()
        {
            EmployeeTimesheetInfoList = new List<EmployeeTimesheetInfo>();
        }
        [DataMember()]
        public DateTime StartDate { get; set; }
        [DataMember()]
        public bool ShowDate { get; set; }
        [DataMember()]
        public List<EmployeeTimesheetInfo> EmployeeTimesheetInfoList { get; set; }
    }
}
