/*
 * Asks for the items in Folder on the report server, using Credentials.
 */
using System;
using System.Xml.Serialization;

namespace MireRio.DataContracts.ReportingServices
{
    [Serializable]
    [XmlRoot(Namespace = "", ElementName = "ListChildrenRequest")]
    public class ListChildrenRequest
    {
        public Credentials Credentials { get; set; }
        public string Folder { get; set; }
    }
}
