/*
 * Response contract returning a JSON string together with a Continue flag.
 */
using System.Runtime.Serialization;

namespace MireRio.DataContracts
{
    [DataContract]
    public class JsonResponse : ResponseBase
    {
        [DataMember]
        public string Json { get; set; }

        [DataMember]
        public bool Continue { get; set; }
    }
}
