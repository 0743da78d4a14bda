/*
 * Returns the converted XML as one string, along with a success flag and a message describing the
 * result.
 */
using System;
using System.Xml.Serialization;

namespace MireRio.DataContracts.ReportingServices
{
    [Serializable]
    [XmlRoot(Namespace = "", ElementName = "FileConverterResponse")]
    public class FileConverterResponse
    {
        public string Xml { get; set; }
        public bool Success { get; set; }
        public string Message { get; set; }
    }
}
