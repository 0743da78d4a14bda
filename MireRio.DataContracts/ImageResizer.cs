/*
 * Carries image bytes with an integer width and height. The class itself resizes nothing and does
 * not check that the dimensions match the data.
 */
using System.Xml.Serialization;
using System.Runtime.Serialization;

namespace MireRio.DataContracts
{
    [DataContract]
    public class ImageResizer
    {
        [DataMember]
        public int Width { get; set; }

        [DataMember]
        public int Height { get; set; }

        [DataMember]
        public byte[] Data { get; set; }
    }
}
