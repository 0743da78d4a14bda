/*
 * Data contract for one face result from a clock. It holds a face ID, similarity and confidence
 * scores, an external image ID, the picture bytes, and a box given as four floats for height,
 * left, top and width.
 */
using System.Runtime.Serialization;

namespace MireRio.DataContracts
{
    [DataContract]
    public class ClockFace
    {
        [DataMember]
        public string FaceID { get; set; }

        [DataMember]
        public float Similarity { get; set; }

        [DataMember]
        public float Confidence { get; set; }

        [DataMember]
        public string ExternalImageID { get; set; }

        [DataMember]
        public byte[] Picture { get; set; }

        [DataMember]
        public float Height { get; set; }

        [DataMember]
        public float Left { get; set; }

        [DataMember]
        public float Top { get; set; }

        [DataMember]
        public float Width { get; set; }
    }
}
