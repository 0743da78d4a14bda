/*
 * Data contract for sign-in credentials: username and password, subdomain and its GUID, login, an
 * SSO flag and a password token.
 */
using System.Runtime.Serialization;

namespace MireRio.DataContracts
{
    [DataContract]
    public class MireRioCredentials
    {
        /// <summary>
        /// Empty constructor, so every member starts null or false.
        /// </summary>
        public MireRioCredentials()
        {
            //default
        }

        [DataMember]
        public string Username { get; set; }

        [DataMember]
        public string Password { get; set; }

        [DataMember]
        public string SubdomainGuid { get; set; }

        [DataMember]
        public string Subdomain { get; set; }

        [DataMember]
        public string Login { get; set; }

        [DataMember]
        public bool IsSSO { get; set; }

        [DataMember]
        public string PasswordToken { get; set; }
    }
}
