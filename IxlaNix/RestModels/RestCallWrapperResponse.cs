/*
 * Collects the possible results of a REST call in one object, with one property per kind of
 * result, a raw byte payload, and an exception flag with a message. The nullable booleans can stay
 * null, which keeps "no result" apart from a false result.
 */
using IxlaNix.Models;

using MireRio.DataContracts;

namespace IxlaNix.RestModels
{
    public class RestCallWrapperResponse
    {
        public bool? OnlineResult { get; set; }
        public bool? GetQrCodePdfResult { get; set; }

        public AuthenticationResponse GetAuthenticationResult { get; set; }
        public EmployeeResponse GetEmployeeListResult { get; set; }
        public WorkAreaResponse GetWorkAreaListResult { get; set; }
        public SendEmailResponse SendEmailResult { get; set; }
        public SetClockResponse SetClockResult { get; set; }
        public JobMatrixResponse GetJobMatrixListResult { get; set; }
        public LoginSkinSetting GetSSOLoginSkinSettingResult { get; set; }
        public ClockSettingsResponse GetClockSettingsResult { get; set; }

        public byte[] file { get; set; }

        public bool ExceptionThrown { get; set; }
        public string Message { get; set; }
    }
}
