/*
 * User profile holding subdomain, username, password, payslip password, PIN, preferred name, flags
 * for active, authenticated, admin and SSO state, token and SAML strings, and the NewGen and
 * WebVersion strings. Every member is a DataMember, so the credential strings are written out
 * whenever a Profile is serialized. IsPasswordEncrypted is set independently of Password; nothing
 * in this class encrypts, checks or links them.
 */
using System.Runtime.Serialization;

namespace MireRio.DataContracts
{
    [DataContract]
    public class Profile
    {
        [DataMember]
        public string ID { get; set; }

        [DataMember]
        public string Subdomain { get; set; }

        [DataMember]
        public string Username { get; set; }

        [DataMember]
        public bool IsPasswordEncrypted { get; set; }

        [DataMember]
        public string Password { get; set; }

        [DataMember]
        public string PayslipPassword { get; set; }

        [DataMember]
        public bool IsActive { get; set; }

        [DataMember]
        public bool IsAuthenticated { get; set; }

        [DataMember]
        public string Pin { get; set; }

        [DataMember]
        public string PreferredName { get; set; }

        [DataMember]
        public bool IsAdminUser { get; set; }

        [DataMember]
        public bool IsSSO { get; set; }

        [DataMember]
        public string PasswordToken { get; set; }

        [DataMember]
        public string Saml2Authentication { get; set; }

        [DataMember]
        public string Saml2AuthenticationPassword { get; set; }

        [DataMember]
        public string NewGen { get; set; }

        [DataMember]
        public string WebVersion { get; set; }
    }
}
