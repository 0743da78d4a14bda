/*
 * Carries the costing header data: LastUpdated, the four level lists and names, and IgnoreGeneric.
 * It has no ID or database attributes, and it omits the quantity, flag and comment names that
 * JobMatrixDatabaseHeaderItem holds.
 */
using System;

namespace IxlaNix
{
    public class JobMatrixDatabaseHeaderItemSettings
    {
        public DateTime? LastUpdated { get; set; }

        public string Level1List { get; set; }
        public string Level2List { get; set; }
        public string Level3List { get; set; }
        public string Level4List { get; set; }

        public string Level1Name { get; set; }
        public string Level2Name { get; set; }
        public string Level3Name { get; set; }
        public string Level4Name { get; set; }
        public bool IgnoreGeneric { get; set; }
    }
}
