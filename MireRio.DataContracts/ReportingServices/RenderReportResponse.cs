/*
 * Returns the rendered report and its warnings, plus the SessionID and StreamIDs that stream
 * render requests reuse.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace MireRio.DataContracts.ReportingServices
{
    public class RenderReportResponse
    {
        public bool Success { get; set; }
        public string Message { get; set; }
        public Report Report { get; set; }
        /// <summary>
        /// Each ID is written as its own StreamID element.
        /// </summary>
        [XmlArrayItem("StreamID")]
        public List<string> StreamIDs { get; set; }
        public List<Warning> Warnings { get; set; }
        public string SessionID { get; set; }
    }
}
