/*
 * Response that holds a list of payslips. The constructor starts the list empty, so code that
 * creates a response can call Add without a null check.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace MireRio.DataContracts
{
    [DataContract]
    public class EmployeePayslipResponse : ResponseBase
    {
        public EmployeePayslipResponse()
        {
            EmployeePayslipList = new List<EmployeePayslip>();
        }

        [DataMember]
        public List<EmployeePayslip> EmployeePayslipList { get; set; }
    }
}
