/*
 * Requests a new report server folder named Folder under ParentFolder, authenticated with
 * Credentials, serialized as an unqualified root element.
 */
using System;
using System.Xml.Serialization;

namespace MireRio.DataContracts.ReportingServices
{
    [Serializable]
    [XmlRoot(Namespace = "", ElementName = "CreateFolderRequest")]
    public class CreateFolderRequest
    {
        public Credentials Credentials { get; set; }
        public string Folder { get; set; }
        public string ParentFolder { get; set; }
    }
}
