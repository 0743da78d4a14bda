/*
 * Response contract describing job-matrix settings. It has sixteen JobLevel slots, four each for
 * Level, Quantity, Flag and Comment, which share their names with the Clock properties. It also
 * carries an IgnoreGeneric switch and the matrix entries, once as a typed list and once as a JSON
 * string.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace MireRio.DataContracts
{
    [DataContract]
    public class JobMatrixResponse : ResponseBase
    {
        public JobMatrixResponse()
        {
            // Only JobMatrices gets a default; the sixteen JobLevel slots and JobMatricesJson stay
            // null until set.
            this.JobMatrices = new List<JobMatrix>();
        }

        [DataMember]
        public bool IgnoreGeneric { get; set; }
        [DataMember]
        public JobLevel Level1 { get; set; }
        [DataMember]
        public JobLevel Level2 { get; set; }
        [DataMember]
        public JobLevel Level3 { get; set; }
        [DataMember]
        public JobLevel Level4 { get; set; }
        [DataMember]
        public JobLevel Quantity1 { get; set; }
        [DataMember]
        public JobLevel Quantity2 { get; set; }
        [DataMember]
        public JobLevel Quantity3 { get; set; }
        [DataMember]
        public JobLevel Quantity4 { get; set; }
        [DataMember]
        public JobLevel Flag1 { get; set; }
        [DataMember]
        public JobLevel Flag2 { get; set; }
        [DataMember]
        public JobLevel Flag3 { get; set; }
        [DataMember]
        public JobLevel Flag4 { get; set; }
        [DataMember]
        public JobLevel Comment1 { get; set; }
        [DataMember]
        public JobLevel Comment2 { get; set; }
        [DataMember]
        public JobLevel Comment3 { get; set; }
        [DataMember]
        public JobLevel Comment4 { get; set; }
        [DataMember]
        public List<JobMatrix> JobMatrices { get; set; }
        /// <summary>
        /// This string is a separate member from JobMatrices, and nothing here keeps the two in
        /// step, so a client receives whichever one the producer filled.
        /// </summary>
        [DataMember]
        public string JobMatricesJson { get; set; }
    }
}
