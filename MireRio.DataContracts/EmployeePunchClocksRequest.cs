/*
 * Asks for punch clocks by Number, whose wire name is pinned to "Number".
 */
using System.Runtime.Serialization;

namespace MireRio.DataContracts
{
    [DataContract()]
    public class EmployeePunchClocksRequest : RequestBase
    {
        [DataMember(Name = "Number")] public int Number { get; set; }
    }
}
