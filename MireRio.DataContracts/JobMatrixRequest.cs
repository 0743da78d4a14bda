/*
 * Request contract with a single All switch, serialized under the name All.
 */
using System.Runtime.Serialization;

namespace MireRio.DataContracts
{
    [DataContract]
    public class JobMatrixRequest : RequestBase
    {
        [DataMember(Name = "All")]
        public bool All { get; set; }
    }
}
