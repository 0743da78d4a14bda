/*
 * Returns employee reports in EmployeeReportList, which the constructor starts empty once the
 * ResponseBase constructor has run.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace MireRio.DataContracts
{
    [DataContract()]
    public class EmployeeReportResponse : ResponseBase
    {
        public EmployeeReportResponse()
            : base()
        {
            EmployeeReportList = new List<EmployeeReport>();
        }
        [DataMember()]
        public List<EmployeeReport> EmployeeReportList { get; set; }
    }
}
