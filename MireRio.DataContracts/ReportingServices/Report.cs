/*
 * Carries one report between caller and server: its name and render settings (Format, DeviceInfo),
 * the output's encoding, MIME type and extension, its bytes (base64 in XML), and a StreamID for
 * stream calls.
 */
using System;
using System.Text;
using System.Xml.Serialization;

namespace MireRio.DataContracts.ReportingServices
{
    [Serializable]
    [XmlRoot(Namespace = "", ElementName = "Report")]
    public class Report
    {
        public string Name { get; set; }
        public string Format { get; set; }
        public string DeviceInfo { get; set; }
        public string Encoding { get; set; }
        public string MimeType { get; set; }
        public string Extension { get; set; }
        public byte[] FileContents { get; set; }
        public string StreamID { get; set; }
    }
}
