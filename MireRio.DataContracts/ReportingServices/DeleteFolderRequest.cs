/*
 * Requests removal of the report server folder named Folder, authenticated with the given
 * Credentials.
 */
using System;
using System.Xml.Serialization;

namespace MireRio.DataContracts.ReportingServices
{
    [Serializable]
    [XmlRoot(Namespace = "", ElementName = "DeleteFolderRequest")]
    public class DeleteFolderRequest
    {
        public Credentials Credentials { get; set; }
        public string Folder { get; set; }
    }
}
