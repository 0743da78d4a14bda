/*
 * Data contract declaring no members, so instances serialize without fields.
 */
using System.Runtime.Serialization;

namespace MireRio.DataContracts
{
    [DataContract]
    public class EmployeeLeaveReason
    {
    }
}
