/*
 * Response contract returning a list of Clock records as ClockList; it stays null unless the
 * producer fills it.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace MireRio.DataContracts
{
    [DataContract]
    public class SetClockResponse : ResponseBase
    {
        [DataMember(Name = "ClockList")]
        public List<Clock> ClockList { get; set; }
    }
}
