/*
 * Returns the rendered report with its session and stream IDs, and keeps warnings from creating
 * the report apart from those raised while rendering it.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace MireRio.DataContracts.ReportingServices
{
    public class TFRenderReportResponse
    {
        public bool Success { get; set; }
        public string Message { get; set; }
        public Report Report { get; set; }
        [XmlArrayItem("StreamID")]
        public List<string> StreamIDs { get; set; }
        public List<Warning> CreateReportWarnings { get; set; }
        public List<Warning> RenderReportWarnings { get; set; }
        public string SessionID { get; set; }
    }
}
