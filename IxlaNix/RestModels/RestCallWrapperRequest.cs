/*
 * Bundles the inputs for a REST call into one object: a subdomain, post data, optional employee,
 * email and clock requests, and a list of local employees.
 */
using System.Collections.Generic;

using IxlaNix.Models;

using MireRio.DataContracts;

namespace IxlaNix.RestModels
{
    public class RestCallWrapperRequest
    {
        public string subdomain { get; set; }
        public PostData postData { get; set; }

        public EmployeeRequest employeeRequest { get; set; }
        public SendEmailRequest sendEmailRequest { get; set; }
        public SetClockRequest setClockRequest { get; set; }
        public List<EmployeeLocal> employees { get; set; }
    }
}
