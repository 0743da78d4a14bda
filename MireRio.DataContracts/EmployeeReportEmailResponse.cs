/*
 * Adds an Email string to ResponseBase for the reply to a report e-mail request.
 */
using System.Runtime.Serialization;

namespace MireRio.DataContracts
{
    [DataContract()]
    public class EmployeeReportEmailResponse : ResponseBase
    {
        [DataMember()]
        public string Email { get; set; }
    }
}
