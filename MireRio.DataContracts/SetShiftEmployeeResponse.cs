/*
 * Shift response whose constructor gives each new instance a non-null Shift ready to populate.
 */
using System.Runtime.Serialization;

namespace MireRio.DataContracts
{
    [DataContract]
    public class SetShiftEmployeeResponse : ResponseBase
    {
        public SetShiftEmployeeResponse()
        {
            this.Shift = new Shift();
        }

        [DataMember]
        public Shift Shift { get; set; }
    }
}
