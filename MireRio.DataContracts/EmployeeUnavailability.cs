/*
 * Data contract for one period when an employee is unavailable, stored as public fields: an ID,
 * start and end dates, start and end times held as strings, and a comment.
 */
using System;
using System.Runtime.Serialization;

namespace MireRio.DataContracts
{
    [DataContract]
    public class EmployeeUnavailability
    {
        [DataMember]
        public int ID;
        [DataMember]
        public DateTime StartDate;
        [DataMember]
        public DateTime EndDate;
        [DataMember]
        public string StartTime;
        [DataMember]
        public string EndTime;
        [DataMember]
        public string Comment;
    }

}
