/*
 * Plain settings object with five strings (client ID, authority, scope, claim type and
 * authentication) and no serialization attributes.
 */
namespace MireRio.DataContracts
{
    public class LoginSkinSetting
    {
        public string ClientID { get; set; }
        public string Authority { get; set; }
        public string Scope { get; set; }
        public string ClaimType { get; set; }
        public string Authentication { get; set; }
    }
}
