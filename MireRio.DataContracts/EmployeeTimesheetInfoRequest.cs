/*
 * Requests timesheet information from StartDate, which reads DateTime.MinValue if the sender
 * leaves it unset.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace MireRio.DataContracts
{
    [DataContract()]
    public class EmployeeTimesheetInfoRequest : RequestBase
    {
        [DataMember()] public DateTime StartDate { get; set; }
    }
}
