/*
 * Holds the user's settings and credentials as AccountService saves and restores them.
 * EmployeeCode chooses between Code and Username.
 */
namespace IxlaNix
{
    /// <summary>
    /// USER SETTINGS
    /// </summary>
    public class SecurityLocal
    {
        /// <summary>
        /// Most string fields start empty so consumers can use them without null checks.
        /// PasswordToken and ConfirmationText are not set here and start as null.
        /// </summary>
        public SecurityLocal()
        {
            Code = string.Empty;
            Subdomain = string.Empty;
            Username = string.Empty;
            Password = string.Empty;
            Request = string.Empty;
            PreferredName = string.Empty;
            WorkAreaCode = string.Empty;
            WorkAreaDescription = string.Empty;
            ImportLabel = string.Empty;
        }

        /// <summary>
        /// Code takes priority when it is non-empty; otherwise Username is used. For example, Code
        /// "" with Username "E100" gives "E100", and Code "X7" gives "X7".
        /// </summary>
        public string EmployeeCode
        {
            get
            {
                var code = Username;

                if (!string.IsNullOrEmpty(Code))
                {
                    code = Code;
                }

                return code;
            }
        }

        public string Code { get; set; }
        public string Subdomain { get; set; }
        public string Username { get; set; }
        public string Password { get; set; }
        public string Request { get; set; }
        public string PreferredName { get; set; }
        public string WorkAreaCode { get; set; }
        public string WorkAreaDescription { get; set; }
        public bool IsAuthenticated { get; set; }
        public bool IsSetupComplete { get; set; }
        public bool EnableJobCosting { get; set; }
        public string ImportLabel { get; set; }
        public bool IsQRCodeMenuItemVisible { get; set; }

        public bool IsSSO { get; set; }
        public string PasswordToken { get; set; }
        public string ConfirmationText { get; set; }
    }
}
