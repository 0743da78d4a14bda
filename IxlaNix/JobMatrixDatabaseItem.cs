/*
 * A sqlite-net row that records one allowed combination of employee and costing level codes,
 * active between StartDate and TerminatedDate. The ShowEnd flags mark which extra end-of-entry
 * fields apply. Codes are indexed with NOCASE collation so lookups ignore case, while descriptions
 * are not indexed.
 */
using SQLite;
using System;

namespace IxlaNix
{
    /// <summary>
    /// VALUES that are required to be valid when scanning TIMECLOCK Scan Item.
    /// </summary>
    public class JobMatrixDatabaseItem
    {
        [PrimaryKey, AutoIncrement]
        public int ID { get; set; }

        [Indexed, Collation("NOCASE")]
        public string EmployeeCode { get; set; }

        [Indexed, Collation("NOCASE")]
        public string Level1Code { get; set; }
        public string Level1Description { get; set; }

        [Indexed, Collation("NOCASE")]
        public string Level2Code { get; set; }
        public string Level2Description { get; set; }

        [Indexed, Collation("NOCASE")]
        public string Level3Code { get; set; }
        public string Level3Description { get; set; }

        [Indexed, Collation("NOCASE")]
        public string Level4Code { get; set; }
        public string Level4Description { get; set; }

        public bool ShowEndQuantity1 { get; set; }
        public bool ShowEndQuantity2 { get; set; }
        public bool ShowEndQuantity3 { get; set; }
        public bool ShowEndQuantity4 { get; set; }

        public bool ShowEndFlag1 { get; set; }
        public bool ShowEndFlag2 { get; set; }
        public bool ShowEndFlag3 { get; set; }
        public bool ShowEndFlag4 { get; set; }

        public bool ShowEndComment1 { get; set; }
        public bool ShowEndComment2 { get; set; }
        public bool ShowEndComment3 { get; set; }
        public bool ShowEndComment4 { get; set; }

        /// <summary>
        /// These are non-nullable DateTime values, so an unset date is DateTime.MinValue rather
        /// than null.
        /// </summary>
        [Indexed]
        public DateTime StartDate { get; set; }

        [Indexed]
        public DateTime TerminatedDate { get; set; }

        /// <summary>
        /// Read-only and computed each time. It is true when any of the twelve ShowEnd flags is
        /// set; for example, only ShowEndComment3 set gives true, and all twelve clear gives false.
        /// </summary>
        [Indexed]
        public bool ShowExtraForm { get { return this.ShowEndQuantity1 || this.ShowEndQuantity2 || this.ShowEndQuantity3 || this.ShowEndQuantity4 || this.ShowEndFlag1 || this.ShowEndFlag2 || this.ShowEndFlag3 || this.ShowEndFlag4 || this.ShowEndComment1 || this.ShowEndComment2 || this.ShowEndComment3 || this.ShowEndComment4; } }
    }
}
