/*
 * One named sheet: the cells to fill, the ranges to merge, and a flag asking for all column widths
 * to be fitted to their content.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace MireRio.DataContracts.ReportingServices
{
    [Serializable]
    [XmlRoot(Namespace = "", ElementName = "ExcelWorkSheet")]
    public class ExcelWorkSheet
    {
        public string Name { get; set; }
        public List<ExcelCell> ExcelCells { get; set; }
        public List<ExcelMergeCell> ExcelMergeCells { get; set; }
        public bool AutoFitAllColumns { get; set; }
    }
}
