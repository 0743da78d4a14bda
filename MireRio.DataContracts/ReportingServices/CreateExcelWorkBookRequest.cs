/*
 * Requests an Excel file built from the described workbook; TestFile is a flag sent along with it.
 */
using System;
using System.Xml.Serialization;

namespace MireRio.DataContracts.ReportingServices
{
    [Serializable]
    [XmlRoot(Namespace = "", ElementName = "CreateExcelWorkBookRequest")]
    public class CreateExcelWorkBookRequest
    {
        public ExcelWorkBook ExcelWorkBook { get; set; }
        public bool TestFile { get; set; }
    }
}
