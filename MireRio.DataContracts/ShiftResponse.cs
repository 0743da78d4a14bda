/*
 * Shift response whose constructor starts Shifts empty, so callers can add to it without a null
 * check.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace MireRio.DataContracts
{
    [DataContract]
    public class ShiftResponse : ResponseBase
    {
        public ShiftResponse()
        {
            Shifts = new List<Shift>();
        }

        [DataMember]
        public List<Shift> Shifts { get; set; }
    }
}
