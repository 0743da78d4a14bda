/*
 * Top of the workbook description: a list of worksheets, each carrying its own cells.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace MireRio.DataContracts.ReportingServices
{
    [Serializable]
    [XmlRoot(Namespace = "", ElementName = "ExcelWorkBook")]
    public class ExcelWorkBook
    {
        public List<ExcelWorkSheet> ExcelWorkSheets { get; set; }
    }

}
