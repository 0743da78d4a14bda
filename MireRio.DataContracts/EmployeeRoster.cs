/*
 * Roster for one Employee covering StartDate to EndDate, with a list of per-day entries. There is
 * no constructor, so Days stays null until it is assigned.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace MireRio.DataContracts
{
    [DataContract]
    public class EmployeeRoster
    {
        [DataMember]
        public int ID { get; set; }

        [DataMember]
        public DateTime StartDate { get; set; }

        [DataMember]
        public DateTime EndDate { get; set; }

        [DataMember]
        public List<EmployeeRosterDay> Days { get; set; }

        [DataMember]
        public Employee Employee { get; set; }
    }
}
