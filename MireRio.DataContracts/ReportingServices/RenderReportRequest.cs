/*
 * Asks the report server to render Report from Folder using Credentials; Report carries the format
 * and device settings.
 */
using System;
using System.Xml.Serialization;

namespace MireRio.DataContracts.ReportingServices
{
    [Serializable]
    [XmlRoot(Namespace = "", ElementName = "RenderReportRequest")]
    public class RenderReportRequest
    {
        public Credentials Credentials { get; set; }
        public string Folder { get; set; }
        public Report Report { get; set; }
    }
}
