/*
 * Requests that Report be created in Folder on the report server, using Credentials; it serializes
 * as an unqualified XML root.
 */
using System;
using System.Xml.Serialization;

namespace MireRio.DataContracts.ReportingServices
{
    [Serializable]
    [XmlRoot(Namespace = "", ElementName = "CreateReportRequest")]
    public class CreateReportRequest
    {
        public Credentials Credentials { get; set; }
        public string Folder { get; set; }
        public Report Report { get; set; }
    }
}
