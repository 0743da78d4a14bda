/*
 * Returns one rendered stream as a report, with a success flag and message.
 */
namespace MireRio.DataContracts.ReportingServices
{
    public class RenderStreamResponse
    {
        public bool Success { get; set; }
        public string Message { get; set; }
        public Report Report { get; set; }
    }
}
