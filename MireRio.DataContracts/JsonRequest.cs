/*
 * Request contract carrying a JSON payload as a plain string under the wire name Json.
 */
using System.Runtime.Serialization;

namespace MireRio.DataContracts
{
    [DataContract]
    public class JsonRequest : RequestBase
    {
        [DataMember(Name = "Json")]
        public string Json { get; set; }
    }
}
