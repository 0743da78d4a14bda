using SQLite;
using System;

namespace IxlaNix
{
    /// <summary>
    /// To be used to get properly formatted or named Job Matrix information
    /// Example: ITEMID is Display Name is Item
    /// Example: Is a Location/Site is Display Name is Location
    /// </summary>
    public class JobMatrixDatabaseHeaderItem
    {
        /// <summary>
        /// Used to rename the Level, Quantity, Flag and Comment fields on screen.
        /// </summary>
        [PrimaryKey, AutoIncrement]
        public int ID { get; set; }

        public DateTime? LastUpdated { get; set; }

        /// <summary>
        /// Each LevelNList holds the list text for one costing level, from Level1 to Level4.
        /// </summary>
        public string Level1List { get; set; }
        public string Level2List { get; set; }
        public string Level3List { get; set; }
        public string Level4List { get; set; }

        public string Level1Name { get; set; }
        public string Level2Name { get; set; }
        public string Level3Name { get; set; }
        public string Level4Name { get; set; }

        public string Quantity1Name { get; set; }
        public string Quantity2Name { get; set; }
        public string Quantity3Name { get; set; }
        public string Quantity4Name { get; set; }

        public string Flag1Name { get; set; }
        public string Flag2Name { get; set; }
        public string Flag3Name { get; set; }
        public string Flag4Name { get; set; }

        public string Comment1Name { get; set; }
        public string Comment2Name { get; set; }
        public string Comment3Name { get; set; }
        public string Comment4Name { get; set; }

        /// <summary>
        /// Holds the IgnoreGeneric setting that comes with the header values.
        /// </summary>
        public bool IgnoreGeneric { get; set; }
    }
}
