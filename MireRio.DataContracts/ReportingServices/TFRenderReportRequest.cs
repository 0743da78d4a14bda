/*
 * Combines the inputs of several calls in one request: the CreateFolder to make under
 * ParentFolder, the target Folder, a DataSource, the Report to render, and a DeleteFolder flag.
 */
using System;
using System.Xml.Serialization;

namespace MireRio.DataContracts.ReportingServices
{
    [Serializable]
    [XmlRoot(Namespace = "", ElementName = "TFRenderReportRequest")]
    public class TFRenderReportRequest
    {
        public Credentials Credentials { get; set; }
        public string CreateFolder { get; set; }
        public string ParentFolder { get; set; }
        public string Folder { get; set; }
        public DataSource DataSource { get; set; }
        public Report Report { get; set; }
        public bool DeleteFolder { get; set; }
    }
}
