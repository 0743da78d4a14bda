/*
 * Response contract wrapping one CheckProgress, which stays null unless the producer assigns it.
 */
using System.Runtime.Serialization;

namespace MireRio.DataContracts
{
    [DataContract]
    public class CheckProgressResponse : ResponseBase
    {
        [DataMember]
        public CheckProgress CheckProgress { get; set; }
    }
}
