/*
 * Request contract carrying a new password and its confirmation as two separate strings; nothing
 * here compares them.
 */
using System.Runtime.Serialization;

namespace MireRio.DataContracts
{
    [DataContract]
    public class SetEmployeePasswordRequest : RequestBase
    {
        [DataMember]
        public string NewPassword { get; set; }

        [DataMember]
        public string ConfirmNewPassword { get; set; }
    }
}
