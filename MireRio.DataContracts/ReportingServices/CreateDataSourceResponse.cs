/*
 * Result of creating a data source: a success flag and message text.
 */
using System.Xml.Serialization;

namespace MireRio.DataContracts.ReportingServices
{
    public class CreateDataSourceResponse
    {
        public bool Success { get; set; }
        public string Message { get; set; }
    }
}
