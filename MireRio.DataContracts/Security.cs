using System.Runtime.Serialization;

namespace MireRio.DataContracts
{
    /// <summary>
    /// The signed-in employee as the server knows it.
    /// </summary>
    [DataContract]
    public class Security
    {
        [DataMember]
        public string Code { get; set; }

        [DataMember]
        public string PreferredName { get; set; }

        [DataMember]
        public bool IsQRCodeMenuItemVisible { get; set; }

        /// <summary>
        /// Issued by the server at sign-in; later calls may send it instead of the password.
        /// </summary>
        [DataMember]
        public string PasswordToken { get; set; }
    }
}
