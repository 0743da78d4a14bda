/*
 * Outcome of fetching a report definition, with the report returned in Report.
 */
namespace MireRio.DataContracts.ReportingServices
{
    public class GetReportDefinitionResponse
    {
        public bool Success { get; set; }
        public string Message { get; set; }
        public Report Report { get; set; }
    }
}
