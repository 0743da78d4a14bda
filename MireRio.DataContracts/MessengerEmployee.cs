/*
 * Data contract that links an employee to a messenger. It also holds a code, a description, a last
 * accessed date with its display strings, a hide flag and a notification flag.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace MireRio.DataContracts
{
    [DataContract]
    [Serializable()]
    public class MessengerEmployee
    {
        /// <summary>
        /// ID is a plain int while MessengerID and EmployeeID are nullable, so only the links can
        /// be absent.
        /// </summary>
        [DataMember(Name = "ID")]
        public int ID { get; set; }

        [DataMember(Name = "MessengerID")]
        public int? MessengerID { get; set; }

        [DataMember(Name = "EmployeeID")]
        public int? EmployeeID { get; set; }

        [DataMember(Name = "Code")]
        public string Code { get; set; }

        [DataMember(Name = "Description")]
        public string Description { get; set; }

        [DataMember(Name = "LastAccessedDate")]
        public DateTime? LastAccessedDate { get; set; }

        [DataMember(Name = "LastAccessedDateTitle")]
        public string LastAccessedDateTitle { get; set; }

        [DataMember(Name = "LastAccessedTimeTitle")]
        public string LastAccessedTimeTitle { get; set; }

        [DataMember(Name = "Hide")]
        public bool? Hide { get; set; }

        /// <summary>
        /// Non-nullable, so it is always sent, false by default.
        /// </summary>
        [DataMember(Name = "SendNotification")]
        public bool SendNotification { get; set; }
    }
}
