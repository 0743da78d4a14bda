/*
 * Response contract grouping three lists: leave entries, timesheet entries and notifications.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace MireRio.DataContracts
{
    [DataContract]
    public class EmployeeReminderResponse : ResponseBase
    {
        public EmployeeReminderResponse()
        {
            // All three lists start empty when a response is built in code; a deserializer that
            // skips constructors, such as DataContractSerializer, leaves any list absent from the
            // payload null.
            this.EmployeeLeaveList = new List<EmployeeLeave>();
            this.EmployeeTimesheetList = new List<EmployeeTimesheet>();
            this.NotificationList = new List<Notification>();
        }

        [DataMember]
        public List<EmployeeLeave> EmployeeLeaveList { get; set; }

        [DataMember]
        public List<EmployeeTimesheet> EmployeeTimesheetList { get; set; }

        [DataMember]
        public List<Notification> NotificationList { get; set; }
    }
}
