/*
 * One roster day with a date, display text, details, a shift list, colour info and a
 * LeaveRequestID. LeaveRequestID is a plain int, so it cannot be null and is 0 when unset.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace MireRio.DataContracts
{
    [DataContract]
    public class EmployeeRosterDay
    {
        [DataMember]
        public int ID { get; set; }

        [DataMember]
        public string Text { get; set; }

        [DataMember]
        public DateTime Date { get; set; }

        [DataMember]
        public List<EmployeeRosterShift> Shifts { get; set; }

        [DataMember]
        public string Details { get; set; }

        [DataMember]
        public ColourInfo ColourInfo { get; set; }

        [DataMember]
        public int LeaveRequestID { get; set; }
    }
}
