/*
 * Leave status response that adds no members to ResponseBase; its constructor is empty.
 */
using System.Runtime.Serialization;

namespace MireRio.DataContracts
{
    [DataContract]
    public class SetEmployeeLeaveStatusResponse : ResponseBase
    {
        public SetEmployeeLeaveStatusResponse()
        {
        }
    }
}
