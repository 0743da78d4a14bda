/*
 * Sends a file's bytes with its type and name, a schema file and a query string, to be converted
 * into XML text.
 */
using System;
using System.Xml.Serialization;

namespace MireRio.DataContracts.ReportingServices
{
    [Serializable]
    [XmlRoot(Namespace = "", ElementName = "FileConverterRequest")]
    public class FileConverterRequest
    {
        public string FileType { get; set; }
        public string Filename { get; set; }
        public byte[] FileContents { get; set; }
        public byte[] SchemaFileContents { get; set; }
        public string Query { get; set; }

    }
}
