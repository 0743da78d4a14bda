/*
 * Data contract for one messenger conversation. It holds the ID, description, creation time with
 * its display strings, and the creating employee, plus lists of member employees, threads and work
 * areas. It also carries a count, unread, creator and hide values, and a notification flag.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace MireRio.DataContracts
{
    /// <summary>
    /// Marked both DataContract and Serializable, so it can go through data contract serialization
    /// and through runtime serialization that requires Serializable.
    /// </summary>
    [DataContract]
    [Serializable()]
    public class Messenger
    {
        [DataMember(Name = "ID")]
        public int ID { get; set; }

        [DataMember(Name = "Description")]
        public string Description { get; set; }

        [DataMember(Name = "Created")]
        public DateTime? Created { get; set; }

        [DataMember(Name = "CreatedTitle")]
        public string CreatedTitle { get; set; }

        [DataMember(Name = "CreatedTimeTitle")]
        public string CreatedTimeTitle { get; set; }

        [DataMember(Name = "CreatedByEmployeeID")]
        public int CreatedByEmployeeID { get; set; }

        [DataMember(Name = "CreatedByDescription")]
        public string CreatedByDescription { get; set; }

        /// <summary>
        /// The three lists start null, since no constructor creates them.
        /// </summary>
        [DataMember]
        public List<MessengerEmployee> Employees { get; set; }

        [DataMember]
        public List<MessengerThread> Threads { get; set; }

        [DataMember]
        public List<WorkArea> WorkAreas { get; set; }

        [DataMember(Name = "EmployeeCount")]
        public int? EmployeeCount { get; set; }

        [DataMember(Name = "Unread")]
        public bool? Unread { get; set; }

        [DataMember(Name = "UnreadCount")]
        public int? UnreadCount { get; set; }

        [DataMember(Name = "Creator")]
        public bool? Creator { get; set; }

        [DataMember(Name = "Hide")]
        public bool? Hide { get; set; }

        /// <summary>
        /// Unlike the nullable flags above, this bool always has a value, false by default.
        /// </summary>
        [DataMember(Name = "SendNotification")]
        public bool SendNotification { get; set; }
    }
}
