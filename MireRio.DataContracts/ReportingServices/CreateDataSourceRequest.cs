/*
 * Requests creation of a report data source inside Folder, using Credentials; it serializes as a
 * root element with no namespace.
 */
using System;
using System.Xml.Serialization;

namespace MireRio.DataContracts.ReportingServices
{
    [Serializable]
    [XmlRoot(Namespace = "", ElementName = "CreateDataSourceRequest")]
    public class CreateDataSourceRequest
    {
        public Credentials Credentials { get; set; }
        public string Folder { get; set; }
        public DataSource DataSource { get; set; }
    }
}
