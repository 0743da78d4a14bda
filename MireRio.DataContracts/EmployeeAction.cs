/*
 * Data contract for one employee action: an int ID, a description, HTML body and head text, and a
 * mobile frame name; EmployeeActionResponse returns a list of these.
 */
using System.Runtime.Serialization;

namespace MireRio.DataContracts
{
    [DataContract]
    public class EmployeeAction
    {
        [DataMember]
        public int ID { get; set; }

        [DataMember]
        public string Description { get; set; }

        [DataMember]
        public string Html { get; set; }

        [DataMember]
        public string HtmlHead { get; set; }

        [DataMember]
        public string MobileFrameName { get; set; }
    }
}
