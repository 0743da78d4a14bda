/*
 * Identifies a report to e-mail by ID, with a file name and a mobile frame name. ID is a plain
 * int, so it reads 0 when not sent.
 */
using System.Runtime.Serialization;

namespace MireRio.DataContracts
{
    [DataContract()]
    public class EmployeeReportEmailRequest : RequestBase
    {
        [DataMember(Name="ID")] public int ID { get; set; }           
        [DataMember()] public string Filename { get; set; }
        [DataMember()] public string MobileFrameName { get; set; }
    }
}
