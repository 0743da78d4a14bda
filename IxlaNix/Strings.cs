/*
 * Holds shared English text for messages, labels and scanner overlays as static read-only fields,
 * read at run time.
 */
namespace IxlaNix
{
    /// <summary>
    /// Commonly used strings
    /// English Only.
    /// </summary>
    public static class Strings
    {
        public static readonly string WebServiceError = "Error retrieving data from service";
        public static readonly string MissingRequiredFields = "Missing required fields";
        public static readonly string About = "About";
        /// <summary>
        /// Ends with ": " so the caller can append the account or subdomain that failed.
        /// </summary>
        public static readonly string InvalidCredentialsSSO = "Invalid credentials for: ";
        public static readonly string InvalidCredentials = "Invalid credentials";

        public static readonly string CheckingCredentials = "Checking credentials";
        public static readonly string CheckingSubdomain = "Checking subdomain";
        /// <summary>
        /// The field name and its text differ, so search by value when locating where this text
        /// appears.
        /// </summary>
        public static readonly string WelcomeMireRioClock = "Punch Clock";
        public static readonly string NoInternetConnection = "No Internet Connection";

        public static readonly string Next = "Next";
        public static readonly string Cancel = "Cancel";
        public static readonly string OK = "OK";
        public static readonly string Alert = "Alert";
        public static readonly string LoginSuccess = "Success";
        public static readonly string Subdomain = "Subdomain";
        public static readonly string Password = "Password";
        public static readonly string Username = "Username";
        public static readonly string Refresh = "Refresh";

        /// <summary>
        /// These texts are shown while scanning. The accepted, picture-taken and invalid-code texts
        /// are also used by QrCodeHelper for both the toast and the loading overlay of each result.
        /// </summary>
        public static readonly string ScannerDefaultOverlayTopText = "Please show your QR Code";
        public static readonly string ScannerDefaultOverlayBottomText = "Scanning is automatic";
        public static readonly string ScannerInvalidCode = "Error - Invalid QR Code";
        public static readonly string ScannerAcceptedCode = "Accepted";
        public static readonly string ScannerPictureTaken = "Picture taken";
        public static readonly string ScannerManualEntry = "Manual Entry";


        /// <summary>
        /// Shown when a scan cannot be written to the local database. The text tells the user to
        /// contact support.
        /// </summary>
        public static readonly string ErrorSavingDatabase = "Error saving to local database - contact support";

        /// <summary>
        /// Its value matches the costing setting name described on ClockDatabaseItem's costing
        /// fields.
        /// </summary>
        public static readonly string CostingName = "Costing";
        public static readonly string GetCostingInfo = "Retrieving costing information";
    }
}
