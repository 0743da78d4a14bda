/*
 * Request contract carrying one EmployeeUnavailability entry.
 */
using System.Runtime.Serialization;

namespace MireRio.DataContracts
{
    [DataContract]
    public class SetEmployeeUnavailabilityRequest : RequestBase
    {
        public SetEmployeeUnavailabilityRequest()
        {
            // Pre-created so code can fill its fields directly; DataContractSerializer does not
            // run this constructor when reading.
            this.EmployeeUnavailability = new EmployeeUnavailability();
        }

        [DataMember]
        public EmployeeUnavailability EmployeeUnavailability { get; set; }
    }
}
