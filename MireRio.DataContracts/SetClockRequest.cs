/*
 * Request contract submitting a list of Clock records as ClockList; the list has no default and is
 * null unless set.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace MireRio.DataContracts
{
    [DataContract]
    public class SetClockRequest : RequestBase
    {
        [DataMember(Name = "ClockList")]
        public List<Clock> ClockList { get; set; }
    }
}
