/*
 * Request contract pairing an optional MessengerID with an optional EmployeeID, both nullable ints
 * serialized under those exact names.
 */
using System.Runtime.Serialization;

namespace MireRio.DataContracts
{
    [DataContract]
    public class SetMessengerEmployeeDeleteRequest : RequestBase
    {
            [DataMember(Name = "MessengerID")]
            public int? MessengerID { get; set; }

            [DataMember(Name = "EmployeeID")]
            public int? EmployeeID { get; set; }
        }
}
