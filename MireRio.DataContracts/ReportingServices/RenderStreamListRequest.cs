/*
 * Requests several streams from one render session; each Report names a stream, and SessionID
 * links them to that render.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace MireRio.DataContracts.ReportingServices
{
    [Serializable]
    [XmlRoot(Namespace = "", ElementName = "RenderStreamListRequest")]
    public class RenderStreamListRequest
    {
        public Credentials Credentials { get; set; }
        public List<Report> Reports { get; set; }
        public string SessionID { get; set; }
    }
}
