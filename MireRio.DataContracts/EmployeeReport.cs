/*
 * One report for an employee. It can carry a file as bytes, HTML body and head text, buttons, a
 * status text and a mobile frame name. Buttons is not initialised, so it is null unless assigned.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace MireRio.DataContracts
{
    [DataContract()]
    public class EmployeeReport
    {
        [DataMember()] public int ID { get; set; }
        [DataMember()] public Employee Employee { get; set; }
        [DataMember()] public string Description { get; set; }
        [DataMember()] public string Filename { get; set; }
        [DataMember()] public byte[] FileContents { get; set; }
        [DataMember()] public string Html { get; set; }
        [DataMember()] public string HtmlHead { get; set; }
        [DataMember()]
        public List<Button> Buttons { get; set; }
        [DataMember()]
        public string Status { get; set; }
        [DataMember()]
        public string MobileFrameName { get; set; }
    }
}
