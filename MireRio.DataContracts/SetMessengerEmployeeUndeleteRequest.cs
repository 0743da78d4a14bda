/*
 * Request contract with the same members as SetMessengerEmployeeDeleteRequest: nullable
 * MessengerID and EmployeeID under explicit wire names.
 */
using System.Runtime.Serialization;

namespace MireRio.DataContracts
{
    [DataContract]
    public class SetMessengerEmployeeUndeleteRequest : RequestBase
    {
        [DataMember(Name = "MessengerID")]
        public int? MessengerID { get; set; }

        [DataMember(Name = "EmployeeID")]
        public int? EmployeeID { get; set; }
    }
}
