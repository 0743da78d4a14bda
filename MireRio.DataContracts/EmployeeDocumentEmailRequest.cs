/*
 * Request contract that names a document by an integer ID and a Filename, each serialized under
 * its own property name.
 */
using System.Runtime.Serialization;

namespace MireRio.DataContracts
{
    [DataContract]
    public class EmployeeDocumentEmailRequest : RequestBase
    {
        [DataMember(Name = "ID")]
        public int ID { get; set; }

        [DataMember(Name = "Filename")]
        public string Filename { get; set; }
    }
}
