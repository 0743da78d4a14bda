/*
 * Response contract returning availability and unavailability entries as two separate lists.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace MireRio.DataContracts
{
    [DataContract]
    public class EmployeeAvailabilityResponse : ResponseBase
    {
        public EmployeeAvailabilityResponse()
        {
            // Both lists start empty, so code building a response can add items at once.
            // DataContractSerializer does not run this constructor, so a list missing from the
            // payload deserializes as null.
            this.EmployeeAvailabilityList = new List<EmployeeAvailability>();
            this.EmployeeUnavailabilityList = new List<EmployeeUnavailability>();
        }

        [DataMember]
        public List<EmployeeAvailability> EmployeeAvailabilityList { get; set; }

        [DataMember]
        public List<EmployeeUnavailability> EmployeeUnavailabilityList { get; set; }
    }
}
