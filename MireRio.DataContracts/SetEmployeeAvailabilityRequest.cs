/*
 * Request contract carrying one EmployeeAvailability entry.
 */
using System.Runtime.Serialization;

namespace MireRio.DataContracts
{
    [DataContract]
    public class SetEmployeeAvailabilityRequest : RequestBase
    {
        public SetEmployeeAvailabilityRequest()
        {
            // Pre-created so code can fill its fields directly; DataContractSerializer does not
            // run this constructor when reading.
            this.EmployeeAvailability = new EmployeeAvailability();
        }

        [DataMember]
        public EmployeeAvailability EmployeeAvailability { get; set; }
    }
}
