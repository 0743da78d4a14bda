/*
 * Response contract returning one ClockFace under the explicit wire name ClockFace.
 */
using System.Runtime.Serialization;

namespace MireRio.DataContracts
{
    [DataContract]
    public class SetClockFaceResponse : ResponseBase
    {
        [DataMember(Name = "ClockFace")]
        public ClockFace ClockFace { get; set; }
    }
}
