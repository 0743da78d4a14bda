/*
 * One leave day with a date, reason and comment, plus a Partial flag and a list of part-day
 * entries. Nothing here ties Partial to PartialInfo, and the list is null until it is assigned.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace MireRio.DataContracts
{
    [DataContract]
    public class EmployeeLeaveDay
    {
        [DataMember]
        public int ID { get; set; }

        [DataMember]
        public DateTime Date { get; set; }

        [DataMember]
        public EmployeeLeaveReason Reason { get; set; }

        [DataMember]
        public string Comment { get; set; }

        [DataMember]
        public bool Partial { get; set; }

        [DataMember]
        public List<EmployeeLeaveDayPartial> PartialInfo { get; set; }
    }
}
