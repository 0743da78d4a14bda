/*
 * Response that returns a list of employee leave records and an ActionInfo value on top of
 * ResponseBase.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace MireRio.DataContracts
{
    [DataContract]
    public class EmployeeLeaveUploadResponse : ResponseBase
    {
        public EmployeeLeaveUploadResponse()
        {
            // Starts the list empty for code that builds a response. DataContractSerializer does
            // not run constructors when deserializing, so a received list can still be null.
            EmployeeLeaveList = new List<EmployeeLeave>();
        }

        [DataMember]
        public List<EmployeeLeave> EmployeeLeaveList { get; set; }

        [DataMember]
        public ActionInfo ActionInfo { get; set; }
    }
}
