/*
 * Asks for the definition of Report inside Folder, signing in with Credentials; it serializes as
 * an unqualified XML root.
 */
using System;
using System.Xml.Serialization;

namespace MireRio.DataContracts.ReportingServices
{
    [Serializable]
    [XmlRoot(Namespace = "", ElementName = "GetReportDefinitionRequest")]
    public class GetReportDefinitionRequest
    {
        public Credentials Credentials { get; set; }
        public string Folder { get; set; }
        public Report Report { get; set; }
    }
}
