/*
 * A table row made of a list of Column cells, which is null until assigned.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace MireRio.DataContracts
{
    [DataContract]
    public class Row
    {
        [DataMember]
        public List<Column> Columns { get; set; }
    }
}
