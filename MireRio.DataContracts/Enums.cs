/*
 * Groups the enumerations as types nested in one class, so callers refer to them as Enums.HostType
 * and so on. DeviceType, EmployeeLeavePartialTimeType and HostType are numbered implicitly from 0
 * in declaration order, so inserting a member changes the numbers of those after it.
 */
using System.Xml.Serialization;

namespace MireRio.DataContracts
{
    public class Enums
    {
        public Enums() { }

        public enum DeviceType
        {
            Unknown,
            iOS,
            Android
        }

        public enum EmployeeLeavePartialTimeType
        {
            Quantity,
            Time
        }

        /// <summary>
        /// The three status enums assign the same explicit values, 0 to 6, so a given number means
        /// the same status name in each of them. Keep these numbers fixed when adding members.
        /// </summary>
        public enum EmployeeLeaveStatus
        {
            Unsubmitted = 0,
            Submitted = 1,
            Approved = 2,
            Declined = 3,
            Withdrawn = 4,
            Deleted = 5,
            PartiallyApproved = 6
        }

        public enum EmployeeTimesheetStatus
        {
            Unsubmitted = 0,
            Submitted = 1,
            Approved = 2,
            Declined = 3,
            Withdrawn = 4,
            Deleted = 5,
            PartiallyApproved = 6
        }

        public enum EmployeeVacancyStatus
        {
            Unsubmitted = 0,
            Submitted = 1,
            Approved = 2,
            Declined = 3,
            Withdrawn = 4,
            Deleted = 5,
            PartiallyApproved = 6
        }

        public enum HostType
        {
            MireRio,
            Empower,
            Cloud5
        }
    }
}
