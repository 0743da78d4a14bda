/*
 * Request contract adding nothing beyond the members inherited from RequestBase.
 */
using System.Runtime.Serialization;

namespace MireRio.DataContracts
{
    [DataContract]
    public class EmployeeAvailabilityRequest : RequestBase
    {
    }
}
