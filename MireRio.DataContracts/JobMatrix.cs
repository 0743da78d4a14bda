/*
 * Data contract that ties an employee to four job levels and to display flags for each. The
 * twenty-four booleans follow one pattern: six groups (start and end, each by quantity, flag and
 * comment), each numbered 1 to 4 like Level1 to Level4. Two nullable dates close the contract.
 */
using System.Runtime.Serialization;
using System;

namespace MireRio.DataContracts
{
    [DataContract]
    public class JobMatrix
    {
        [DataMember]
        public Employee Employee { get; set; }

        /// <summary>
        /// Each level may be null; nothing here requires all four to be present.
        /// </summary>
        [DataMember]
        public JobLevel Level1 { get; set; }

        [DataMember]
        public JobLevel Level2 { get; set; }

        [DataMember]
        public JobLevel Level3 { get; set; }

        [DataMember]
        public JobLevel Level4 { get; set; }

        /// <summary>
        /// Every flag defaults to false, so a sender that sets none sends all of them as false.
        /// </summary>
        [DataMember]
        public bool ShowStartQuantity1 { get; set; }

        [DataMember]
        public bool ShowStartQuantity2 { get; set; }

        [DataMember]
        public bool ShowStartQuantity3 { get; set; }

        [DataMember]
        public bool ShowStartQuantity4 { get; set; }

        [DataMember]
        public bool ShowStartFlag1 { get; set; }

        [DataMember]
        public bool ShowStartFlag2 { get; set; }

        [DataMember]
        public bool ShowStartFlag3 { get; set; }

        [DataMember]
        public bool ShowStartFlag4 { get; set; }

        [DataMember]
        public bool ShowStartComment1 { get; set; }

        [DataMember]
        public bool ShowStartComment2 { get; set; }

        [DataMember]
        public bool ShowStartComment3 { get; set; }

        [DataMember]
        public bool ShowStartComment4 { get; set; }

        [DataMember]
        public bool ShowEndQuantity1 { get; set; }

        [DataMember]
        public bool ShowEndQuantity2 { get; set; }

        [DataMember]
        public bool ShowEndQuantity3 { get; set; }

        [DataMember]
        public bool ShowEndQuantity4 { get; set; }

        [DataMember]
        public bool ShowEndFlag1 { get; set; }

        [DataMember]
        public bool ShowEndFlag2 { get; set; }

        [DataMember]
        public bool ShowEndFlag3 { get; set; }

        [DataMember]
        public bool ShowEndFlag4 { get; set; }

        [DataMember]
        public bool ShowEndComment1 { get; set; }

        [DataMember]
        public bool ShowEndComment2 { get; set; }

        [DataMember]
        public bool ShowEndComment3 { get; set; }

        [DataMember]
        public bool ShowEndComment4 { get; set; }

        /// <summary>
        /// Both dates are nullable, so a missing start or terminated date can be expressed, which
        /// the plain bool flags cannot do.
        /// </summary>
        [DataMember]
        public DateTime? StartDate { get; set; }

        [DataMember]
        public DateTime? TerminatedDate { get; set; }
    }
}
