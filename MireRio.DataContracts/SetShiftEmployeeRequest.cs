/*
 * Request that pairs an integer ShiftID with an integer EmployeeID; neither can be null.
 */
using System.Runtime.Serialization;

namespace MireRio.DataContracts
{
    [DataContract]
    public class SetShiftEmployeeRequest : RequestBase
    {
        [DataMember]
        public int ShiftID { get; set; }

        [DataMember]
        public int EmployeeID { get; set; }
    }
}
