/*
 * Request contract with an integer ID and a Filename, each serialized under its own name.
 */
using System.Runtime.Serialization;

namespace MireRio.DataContracts
{
    [DataContract]
    public class EmployeePayslipEmailRequest : RequestBase
    {
        [DataMember(Name = "ID")]
        public int ID { get; set; }

        [DataMember(Name = "Filename")]
        public string Filename { get; set; }
    }
}
