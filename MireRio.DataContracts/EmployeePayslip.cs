/*
 * Payslip record holding metadata (date, owning Employee, description, filename, and opened and
 * private flags) together with the file itself as raw bytes in FileContents. When those bytes are
 * set, they are serialized along with the metadata, so the size of a payload grows with the size
 * of each file.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace MireRio.DataContracts
{
    [DataContract]
    public class EmployeePayslip
    {
        [DataMember]
        public int ID { get; set; }

        [DataMember]
        public DateTime Date { get; set; }

        [DataMember]
        public Employee Employee { get; set; }

        [DataMember]
        public string Description { get; set; }

        [DataMember]
        public string Filename { get; set; }

        [DataMember]
        public byte[] FileContents { get; set; }

        [DataMember]
        public bool Opened { get; set; }

        [DataMember]
        public bool Private { get; set; }
    }
}
