/*
 * Holds an employee photo as two byte arrays: the full file contents and the thumbnail file
 * contents.
 */
using System.Runtime.Serialization;

namespace MireRio.DataContracts
{
    [DataContract]
    public class EmployeePhoto
    {
        [DataMember]

        public byte[] FileContents { get; set; }

        [DataMember]

        public byte[] ThumbFileContents { get; set; }
    }
}
