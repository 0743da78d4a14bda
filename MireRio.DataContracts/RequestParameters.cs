/*
 * Flat bag of call settings: client application and version, two host addresses, subdomain and
 * credentials, request and action names, role and login, session ID and URL, host checks and type,
 * client IP, async process strings, password token, SAML values, and NewGen and WebVersion. The
 * class carries no serialization attributes, so serializers that default to public properties,
 * such as Json.NET, include every one of them. Nothing here validates or links the values. For
 * example, HostType and the two host addresses are set independently.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Linq;


namespace MireRio.DataContracts
{
    public class RequestParameters
    {
        public string ClientApplication { get; set; }
        public string ClientVersion { get; set; }
        public string HostAddress { get; set; }
        public string Cloud5HostAddress { get; set; }
        public string SubdomainGuid { get; set; }
        public string Subdomain { get; set; }
        public string Username { get; set; }
        public string Password { get; set; }

        public string Request { get; set; }
        public string Action { get; set; }
        public string ActiveRole { get; set; }
        public string Login { get; set; }
        public bool IsAdminUser { get; set; }
        public string SessionID { get; set; }
        public string SessionUrl { get; set; }

        public bool CheckHost { get; set; }
        public Enums.HostType HostType { get; set; }

        public string Alias { get; set; }

        public string ClientIP { get; set; }

        public string AsyncProcess { get; set; }

        public string CheckProcess { get; set; }

        public string ProcessResponse { get; set; }

        public string CancelProcess { get; set; }

        public string PasswordToken { get; set; }

        public string Saml2Authentication { get; set; }
        public string Saml2AuthenticationPassword { get; set; }

        public bool NewGen { get; set; }

        public string WebVersion { get; set; }

    }
}
