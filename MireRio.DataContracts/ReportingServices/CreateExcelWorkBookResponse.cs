/*
 * Returns the generated workbook bytes, which XmlSerializer writes as base64 text, with a success
 * flag and message.
 */
using System;
using System.Xml.Serialization;

namespace MireRio.DataContracts.ReportingServices
{
    [Serializable]
    [XmlRoot(Namespace = "", ElementName = "CreateExcelWorkBookResponse")]
    public class CreateExcelWorkBookResponse
    {
        public bool Success { get; set; }
        public string Message { get; set; }
        public byte[] FileContents { get; set; }
    }
}
