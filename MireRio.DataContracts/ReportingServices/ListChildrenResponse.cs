/*
 * Lists the items found in the requested folder, with a success flag and message.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace MireRio.DataContracts.ReportingServices
{
    public class ListChildrenResponse
    {
        public bool Success { get; set; }
        public string Message { get; set; }
        public List<Item> Items { get; set; }
    }
}
