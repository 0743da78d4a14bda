/*
 * A single clock scan record stored in SQLite through sqlite-net. It is created from a QR scan or
 * manual entry and tracked until it syncs. Properties marked Ignore are computed for display from
 * stored columns and are not persisted. The Level, Quantity, Flag and Comment groups carry the
 * optional costing values.
 */
using SQLite;
using System;

namespace IxlaNix
{
    /// <summary>
    /// TIMECLOCK Scan Item.
    /// QR Code or Manual Entry.
    /// EmployeeCode, WorkAreaCode is the index.
    /// </summary>
    public class ClockDatabaseItem
    {
        /// <summary>
        /// sqlite-net assigns ID on insert, so a new item's ID is set only after it is saved.
        /// </summary>
        [PrimaryKey, AutoIncrement]
        public int ID { get; set; }

        /// <summary>
        /// NOCASE collation makes SQLite compare and look up codes without regard to case, so
        /// "e100" matches "E100".
        /// </summary>
        [Indexed, Collation("NOCASE")]
        public string EmployeeCode { get; set; }

        [Indexed, Collation("NOCASE")]
        public string WorkAreaCode { get; set; }

        public string WorkAreaDescription { get; set; }

        public string EmployeePreferredName { get; set; }

        [Indexed]
        public bool SyncComplete { get; set; }

        /// <summary>
        /// Derived from SyncComplete, so an item that has not yet been sent also counts as a
        /// failure here.
        /// </summary>
        [Ignore]
        public bool SyncFail { get { return !this.SyncComplete; } }

        /// <summary>
        /// Returns a color name for display: "Red" while unsynced, "Transparent" once synced.
        /// </summary>
        [Ignore]
        public string SyncFailColor { get { return !this.SyncComplete ? "Red" : "Transparent"; } }

        /// <summary>
        /// In this format the '/' is the culture's date separator, so a culture that uses '.' would
        /// give day.month.year.
        /// </summary>
        [Ignore]
        public string DateGrouping { get { return string.Format("{0:dd/MM/yyyy}", this.CreatedDate); } }

        [Indexed]
        public DateTime CreatedDate { get; set; }

        [Indexed]
        public DateTime? SyncDate { get; set; }

        [Indexed]
        public DateTime LastUpdated { get; set; }

        public string Log { get; set; }

        [Indexed]
        public int Retries { get; set; }

        [Ignore]
        public string RetriesText
        {
            get
            {
                // Zero retries reads "Pending", one reads "1 Retry", and any other count, such as
                // 3, reads "3 Retries".
                if (this.Retries == 0)
                {
                    return "Pending";
                }
                else if (this.Retries == 1)
                {
                    return string.Format("{0} Retry", this.Retries);
                }
                else
                {
                    return string.Format("{0} Retries", this.Retries);
                }
            }
        }

        /// <summary>
        /// All Below are the values required for 'Costing'.
        /// Costing name in eSettings table in MireRio is 'Costing'
        /// </summary>

        [Indexed, Collation("NOCASE")]
        public string Level1Code { get; set; }

        [Indexed, Collation("NOCASE")]
        public string Level1Description { get; set; }

        [Indexed, Collation("NOCASE")]
        public string Level2Code { get; set; }

        [Indexed, Collation("NOCASE")]
        public string Level2Description { get; set; }

        [Indexed, Collation("NOCASE")]
        public string Level3Code { get; set; }

        [Indexed, Collation("NOCASE")]
        public string Level3Description { get; set; }

        [Indexed, Collation("NOCASE")]
        public string Level4Code { get; set; }

        [Indexed, Collation("NOCASE")]
        public string Level4Description { get; set; }

        public string Quantity1 { get; set; }
        public string Quantity2 { get; set; }
        public string Quantity3 { get; set; }
        public string Quantity4 { get; set; }

        public bool Flag1 { get; set; }
        public bool Flag2 { get; set; }
        public bool Flag3 { get; set; }
        public bool Flag4 { get; set; }

        public string Comment1 { get; set; }
        public string Comment2 { get; set; }
        public string Comment3 { get; set; }
        public string Comment4 { get; set; }

        public string Longitude { get; set; }
        public string Latitude { get; set; }
    }
}
