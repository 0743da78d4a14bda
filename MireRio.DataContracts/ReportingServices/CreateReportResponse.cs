/*
 * Outcome of creating a report, with any warnings the report server returned alongside it.
 */
using System.Collections.Generic;

namespace MireRio.DataContracts.ReportingServices
{
    public class CreateReportResponse
    {
        public bool Success { get; set; }
        public string Message { get; set; }
        public List<Warning> Warnings { get; set; }
    }
}
