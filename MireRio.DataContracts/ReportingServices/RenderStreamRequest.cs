/*
 * Requests one stream from an earlier render, named by the StreamID in Report and tied to that
 * render by SessionID.
 */
using System;
using System.Xml.Serialization;

namespace MireRio.DataContracts.ReportingServices
{
    [Serializable]
    [XmlRoot(Namespace = "", ElementName = "RenderStreamRequest")]
    public class RenderStreamRequest
    {
        public Credentials Credentials { get; set; }
        public Report Report { get; set; }
        public string SessionID { get; set; }
    }
}
