/*
 * Returns the rendered streams as reports, with a success flag and message.
 */
using System.Collections.Generic;

namespace MireRio.DataContracts.ReportingServices
{
    public class RenderStreamListResponse
    {
        public bool Success { get; set; }
        public string Message { get; set; }
        public List<Report> Reports { get; set; }
    }
}
