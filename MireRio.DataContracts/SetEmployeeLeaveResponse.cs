/*
 * Leave response whose constructor gives each new instance a non-null EmployeeLeave to populate.
 */
using System.Runtime.Serialization;

namespace MireRio.DataContracts
{
    [DataContract]
    public class SetEmployeeLeaveResponse : ResponseBase
    {
        public SetEmployeeLeaveResponse()
        {
            this.EmployeeLeave = new EmployeeLeave();
        }

        [DataMember]
        public EmployeeLeave EmployeeLeave { get; set; }
    }
}
