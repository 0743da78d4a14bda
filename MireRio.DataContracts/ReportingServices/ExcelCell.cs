/*
 * Describes one worksheet cell to write: its Row and Col position, the Value as text with a Type
 * and Format, and font, fill, border and alignment styling.
 */
using System;
using System.Xml.Serialization;

namespace MireRio.DataContracts.ReportingServices
{
    [Serializable]
    [XmlRoot(Namespace = "", ElementName = "ExcelCell")]
    public class ExcelCell
    {
        public int Row { get; set; }
        public int Col { get; set; }
        public string Value { get; set; }
        public string Type { get; set; }
        public string Format { get; set; }
        public string FontName { get; set; }
        /// <summary>
        /// Nullable, so an unset size can be told apart from a size of zero.
        /// </summary>
        public float? FontSize { get; set; }
        public bool Bold { get; set; }
        public bool Underline { get; set; }
        public string BackgroundColor { get; set; }
        public bool BorderBottom { get; set; }
        public string HorizontalAlignment { get; set; }

    }
}
