/*
 * Response contract listing employee actions; the constructor starts the list empty, but
 * DataContractSerializer skips constructors, so an absent list deserializes as null.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace MireRio.DataContracts
{
    [DataContract]
    public class EmployeeActionResponse : ResponseBase
    {
        public EmployeeActionResponse()
        {
            this.EmployeeActionList = new List<EmployeeAction>();
        }

        [DataMember]
        public List<EmployeeAction> EmployeeActionList { get; set; }
    }
}
