/*
 * Payslip email response: ResponseBase's fields plus a single Email string.
 */
using System.Runtime.Serialization;

namespace MireRio.DataContracts
{
    [DataContract]
    public class EmployeePayslipEmailResponse : ResponseBase
    {
        [DataMember]
        public string Email { get; set; }
    }
}
