/*
 * Data contract that carries a single employee ID under the member name ID.
 */
using System.Runtime.Serialization;

namespace MireRio.DataContracts
{
    [DataContract]
    public class EmployeeAvoid
    {

        [DataMember(Name = "ID")]
        public int ID { get; set; }
    }
}
