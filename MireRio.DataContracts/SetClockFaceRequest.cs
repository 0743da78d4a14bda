/*
 * Request contract carrying one ClockFace under the explicit wire name ClockFace.
 */
using System.Runtime.Serialization;

namespace MireRio.DataContracts
{
    [DataContract]
    public class SetClockFaceRequest : RequestBase
    {
        [DataMember(Name = "ClockFace")]
        public ClockFace ClockFace { get; set; }
    }
}
