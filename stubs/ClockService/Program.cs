// Stand-in for the company's clock web service, which can't be had here: HTTPS on localhost,
// the JSON envelope the app posts (Microsoft dates), and the methods the app calls. Companies,
// employees, clock settings and job matrices come from companies.json; received clocks are
// written to clocks.jsonl in the data folder (CLOCKSERVICE_DATA) and printed.
// Settings: CLOCKSERVICE_SIGNIN_AUTHORITY, the sign-in server an SSO company's LoginSkinSetting
// points at. Certificate and port come from ASP.NET's own settings (Kestrel, ASPNETCORE_URLS).
// An SSO sign-in is accepted on the identity token from that server alone.
using MireRio.DataContracts;
using Microsoft.IdentityModel.JsonWebTokens;
using Microsoft.IdentityModel.Protocols;
using Microsoft.IdentityModel.Protocols.OpenIdConnect;
using Microsoft.IdentityModel.Tokens;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

var builder = WebApplication.CreateBuilder(args);
builder.Logging.ClearProviders();
var app = builder.Build();

var jsonSettings = new JsonSerializerSettings
{
    DateFormatHandling = DateFormatHandling.MicrosoftDateFormat,
    DateTimeZoneHandling = DateTimeZoneHandling.Local,
    NullValueHandling = NullValueHandling.Ignore
};
var companies = JsonConvert.DeserializeObject<Dictionary<string, Company>>(
    File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "companies.json")), jsonSettings);
companies = new Dictionary<string, Company>(companies, StringComparer.OrdinalIgnoreCase);
foreach (var sso in companies.Values.Select(c => c.Sso).Where(s => s != null))
    sso.Authority = Environment.GetEnvironmentVariable("CLOCKSERVICE_SIGNIN_AUTHORITY") ?? sso.Authority;
var dataFolder = Environment.GetEnvironmentVariable("CLOCKSERVICE_DATA") ?? Path.Combine(AppContext.BaseDirectory, "data");
Directory.CreateDirectory(dataFolder);
var tokens = new Tokens(Path.Combine(dataFolder, "tokens.json"));

app.MapPost("/service/{method}", async (string method, HttpRequest request) =>
{
    var body = await new StreamReader(request.Body).ReadToEndAsync();
    var envelope = JsonConvert.DeserializeObject<Envelope>(body, jsonSettings) ?? new Envelope();
    var answer = new JObject();
    var serializer = JsonSerializer.Create(jsonSettings);
    void Answer(string field, object value) => answer[field] = value == null ? null : JToken.FromObject(value, serializer);

    switch (method)
    {
        case "Online":
            Answer("OnlineResult", true);
            break;
        case "GetAuthentication":
            Answer("GetAuthenticationResult", await Authenticate(envelope.postData));
            break;
        case "GetSSOLoginSkinSetting":
            {
                companies.TryGetValue(envelope.subdomain?.Trim() ?? string.Empty, out var company);
                Answer("GetSSOLoginSkinSettingResult", company?.Sso);
                break;
            }
        case "GetClockSettings":
            {
                var result = new ClockSettingsResponse();
                var company = Check(envelope.postData, result.Log);
                if (company != null)
                {
                    result.EnableJobCosting = company.ClockSettings.EnableJobCosting;
                    result.ConfirmationText = company.ClockSettings.ConfirmationText;
                    result.ImportLabel = company.ClockSettings.ImportLabel;
                    result.Log.Success = true;
                }
                Answer("GetClockSettingsResult", result);
                break;
            }
        case "GetJobMatrixList":
            {
                var result = new JobMatrixResponse();
                var company = Check(envelope.postData, result.Log);
                if (company?.JobMatrix != null)
                {
                    result = JsonConvert.DeserializeObject<JobMatrixResponse>(JsonConvert.SerializeObject(company.JobMatrix, jsonSettings), jsonSettings);
                    foreach (var row in result.JobMatrices)
                    {
                        row.Employee ??= new Employee();
                        row.Level1 ??= new JobLevel();
                        row.Level2 ??= new JobLevel();
                        row.Level3 ??= new JobLevel();
                        row.Level4 ??= new JobLevel();
                    }
                    result.Log = new BusinessMessages { Success = true };
                }
                else if (company != null)
                    result.Log.Messages.Add(new Message { Description = "Costing is not set up for this company" });
                Answer("GetJobMatrixListResult", result);
                break;
            }
        case "SetClock":
            {
                var result = new SetClockResponse { ClockList = new List<Clock>() };
                var company = Check(envelope.postData, result.Log);
                if (company != null)
                {
                    var subdomain = envelope.postData.TFCredentials.Subdomain.Trim();
                    var clocks = envelope.setClockRequest?.ClockList ?? new List<Clock>();
                    var unknown = clocks.Where(c => !company.Employees.Any(e => string.Equals(e.Code, c.EmployeeCode, StringComparison.OrdinalIgnoreCase))).ToList();
                    foreach (var clock in unknown)
                        result.Log.Messages.Add(new Message { Level = "Error", Description = $"Employee code {clock.EmployeeCode} not found" });
                    if (unknown.Count == 0)
                    {
                        foreach (var clock in clocks)
                        {
                            var line = JsonConvert.SerializeObject(new { Subdomain = subdomain, clock.EmployeeCode, Date = clock.Date.ToString("yyyy-MM-dd"), clock.Time, clock.WorkAreaCode, clock.Level1Code, clock.Level2Code, clock.Level3Code, clock.Level4Code, clock.Quantity1, clock.Quantity2, clock.Quantity3, clock.Quantity4, clock.Flag1, clock.Flag2, clock.Flag3, clock.Flag4, clock.Comment1, clock.Comment2, clock.Comment3, clock.Comment4, clock.Latitude, clock.Longitude, clock.ImportLabel });
                            lock (tokens) File.AppendAllText(Path.Combine(dataFolder, "clocks.jsonl"), line + Environment.NewLine);
                            Console.WriteLine("[clock service] clock received: " + line);
                            result.ClockList.Add(clock);
                            result.Log.Messages.Add(new Message { Level = "Info", Description = $"Clock saved for {clock.EmployeeCode} at {clock.Date:dd/MM/yyyy} {clock.Time / 60:00}:{clock.Time % 60:00}" });
                        }
                        result.Log.Success = true;
                        result.SessionInfo = envelope.postData.SessionInfo;
                    }
                }
                Answer("SetClockResult", result);
                break;
            }
        default:
            return Results.NotFound();
    }
    return Results.Content(answer.ToString(Formatting.None), "application/json");
});

app.Run();

async Task<AuthenticationResponse> Authenticate(PostData postData)
{
    var result = new AuthenticationResponse();
    var credentials = postData?.TFCredentials;
    if (postData?.Request != "R-TFPunchClock")
    {
        result.Log.UserMessages.Add(new UserMessage { Description = "Unidentified request: " + postData?.Request });
        return result;
    }
    if (credentials == null || !companies.TryGetValue(credentials.Subdomain?.Trim() ?? string.Empty, out var company))
    {
        result.Log.Messages.Add(new Message { Level = "Error", Description = "Cannot locate this database: " + credentials?.Subdomain });
        return result;
    }
    var employee = company.Find(credentials.Username);
    var signedIn = employee != null && (credentials.IsSSO ? await SignedInBySso(company.Sso, credentials) : employee.Password == credentials.Password);
    if (!signedIn)
    {
        result.Log.Messages.Add(new Message { Level = "Error", Description = "Invalid username or password" });
        return result;
    }
    result.Security = new Security
    {
        Code = employee.Code,
        PreferredName = employee.PreferredName,
        IsQRCodeMenuItemVisible = employee.QRCodeMenuItem,
        PasswordToken = tokens.Issue(credentials.Subdomain.Trim(), employee.Username)
    };
    result.SessionInfo = new SessionInfo { ID = Guid.NewGuid().ToString("N") };
    result.Log.Success = true;
    return result;
}

// True when the credentials carry an identity token that the company's sign-in server signed and
// issued to the company's client, naming the user in the company's claim (preferred_username).
async Task<bool> SignedInBySso(LoginSkinSetting sso, MireRioCredentials credentials)
{
    if (sso == null || string.IsNullOrEmpty(credentials.PasswordToken))
        return false;
    try
    {
        var configuration = await OpenIdConnectConfigurationRetriever.GetAsync(
            sso.Authority.TrimEnd('/') + "/.well-known/openid-configuration",
            new HttpDocumentRetriever { RequireHttps = !sso.Authority.StartsWith("http://localhost") }, CancellationToken.None);
        var result = await new JsonWebTokenHandler().ValidateTokenAsync(credentials.PasswordToken, new TokenValidationParameters
        {
            ValidIssuer = configuration.Issuer,
            ValidAudience = sso.ClientID,
            IssuerSigningKeys = configuration.SigningKeys
        });
        var claimType = string.IsNullOrEmpty(sso.ClaimType) ? "preferred_username" : sso.ClaimType;
        return result.IsValid && result.Claims.TryGetValue(claimType, out var name)
            && string.Equals(name?.ToString(), credentials.Username?.Trim(), StringComparison.OrdinalIgnoreCase);
    }
    catch (Exception)
    {
        return false;
    }
}

// The company of signed-in credentials (password or an issued token), else null with a message.
Company Check(PostData postData, BusinessMessages log)
{
    var credentials = postData?.TFCredentials;
    if (credentials != null && companies.TryGetValue(credentials.Subdomain?.Trim() ?? string.Empty, out var company))
    {
        var employee = company.Find(credentials.Username);
        if (employee != null && (employee.Password == credentials.Password && !string.IsNullOrEmpty(credentials.Password)
            || tokens.Accepts(credentials.PasswordToken, credentials.Subdomain.Trim(), employee.Username)))
            return company;
    }
    log.Messages.Add(new Message { Level = "Error", Description = "Not signed in: invalid credentials" });
    return null;
}

class Envelope
{
    public string subdomain { get; set; }
    public PostData postData { get; set; }
    public SetClockRequest setClockRequest { get; set; }
}

class Company
{
    public List<EmployeeLogin> Employees { get; set; } = new();
    public ClockSettingsResponse ClockSettings { get; set; } = new();
    public JobMatrixResponse JobMatrix { get; set; }
    public LoginSkinSetting Sso { get; set; }

    public EmployeeLogin Find(string username) =>
        Employees.FirstOrDefault(e => string.Equals(e.Username, username?.Trim(), StringComparison.OrdinalIgnoreCase));
}

class EmployeeLogin
{
    public string Username { get; set; }
    public string Password { get; set; }
    public string Code { get; set; }
    public string PreferredName { get; set; }
    public bool QRCodeMenuItem { get; set; }
}

/// <summary>Password tokens issued at sign-in, kept in a file so a restart still accepts them.</summary>
class Tokens
{
    private readonly string _path;
    private readonly Dictionary<string, string> _issued;

    public Tokens(string path)
    {
        _path = path;
        _issued = File.Exists(path) ? JsonConvert.DeserializeObject<Dictionary<string, string>>(File.ReadAllText(path)) : new();
    }

    static string Owner(string subdomain, string username) => (subdomain + "|" + username).ToLowerInvariant();

    public string Issue(string subdomain, string username)
    {
        var token = Convert.ToHexString(System.Security.Cryptography.RandomNumberGenerator.GetBytes(16));
        lock (this)
        {
            _issued[token] = Owner(subdomain, username);
            File.WriteAllText(_path, JsonConvert.SerializeObject(_issued));
        }
        return token;
    }

    public bool Accepts(string token, string subdomain, string username)
    {
        lock (this)
            return !string.IsNullOrEmpty(token) && _issued.TryGetValue(token, out var owner) && owner == Owner(subdomain, username);
    }
}
