/*
 * Returns employee leave entries with the StartDate they relate to and a ShowDate flag. The
 * constructor starts the list empty, but deserialization skips the constructor and may leave it
 * null.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace MireRio.DataContracts
{
    [DataContract()]
    public class EmployeeLeaveInfoResponse : ResponseBase
    {
        public EmployeeLeaveInfoResponse()
            : base()
        {
            EmployeeLeaveInfoList = new List<EmployeeLeaveInfo>();
        }
        [DataMember()]
        public DateTime StartDate { get; set; }
        [DataMember()]
        public bool ShowDate { get; set; }
        [DataMember()]
        public List<EmployeeLeaveInfo> EmployeeLeaveInfoList { get; set; }
    }
}
