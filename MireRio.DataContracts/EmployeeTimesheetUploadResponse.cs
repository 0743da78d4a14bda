/*
 * Response that returns a list of employee timesheets on top of ResponseBase.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace MireRio.DataContracts
{
    [DataContract]
    public class EmployeeTimesheetUploadResponse : ResponseBase
    {
        public EmployeeTimesheetUploadResponse()
        {
            // The list is empty at construction, but deserialization bypasses this constructor, so
            // an absent list arrives as null.
            EmployeeTimesheetList = new List<EmployeeTimesheet>();
        }

        [DataMember]
        public List<EmployeeTimesheet> EmployeeTimesheetList { get; set; }
    }
}
