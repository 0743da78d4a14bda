/*
 * Signs the user in, in one of two modes chosen by whether the username fields are visible: a
 * direct subdomain, username and password check, or an OpenID Connect sign-in whose identity token
 * and chosen claim become the credentials. In SSO mode, Next first checks the subdomain with
 * GetAuthentication and then asks GetSSOLoginSkinSetting for provider settings; if there are none,
 * it shows the username fields so the next tap takes the direct path. Both modes end in Login,
 * which on success stores the session in Globals, saves a SecurityLocal through AccountService,
 * asks for permissions, loads clock settings and then either finishes setup or opens
 * LoginPageSettings. Logout clears the saved sign-in state before ending any provider session.
 */
using System;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using MireRio.DataContracts;
using IxlaNix.RestModels;
using Xamarin.Forms;
using Device = Xamarin.Forms.Device;
using Xamarin.Forms.Xaml;
using Plugin.Permissions;
using Plugin.Permissions.Abstractions;
using System.Security.Claims;
using IdentityModel;
using IdentityModel.OidcClient.Browser;

namespace IxlaNix
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LoginPage : ContentPage
    {
        /// <summary>
        /// The identity token of the last SSO sign-in, sent to the backend as the proof of it.
        /// </summary>
        private string _ssoIdentityToken;

        public LoginPage()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Runs on each appearance and rebuilds the view model from the saved SecurityLocal, so
        /// unsaved edits are replaced by the stored values.
        /// </summary>
        protected async override void OnAppearing()
        {
            base.OnAppearing();

            SecurityLocal securityLocal = await AccountService.RetrieveCredentials();

            var loginViewModel = new LoginViewModel()
            {
                Subdomain = securityLocal.Subdomain,
                Username = securityLocal.Username,
                Password = securityLocal.Password,
                Request = securityLocal.Request,
                ImportLabel = securityLocal.ImportLabel,
                EnableJobCosting = securityLocal.EnableJobCosting
            };

            BindingContext = loginViewModel;

            // Clearing first stops repeated appearances from stacking several Next items, each
            // wired to the handler.
            ToolbarItems.Clear();
            var nextToolbarItem = new ToolbarItem { Text = "Next" };
            nextToolbarItem.Clicked += OnLoginButtonClicked;
            ToolbarItems.Add(nextToolbarItem);

            // Here the logout button shows only for a finished SSO setup; the direct-login
            // fallback in the Next handler shows it for any finished setup.
            LogoutButton.IsVisible = securityLocal.IsAuthenticated && securityLocal.IsSetupComplete
                && securityLocal.IsSSO;

            if (securityLocal.IsAuthenticated && securityLocal.IsSetupComplete)
            {
                // The options section with the job costing state appears only after an
                // authenticated, completed setup.
                stkOptions.IsVisible = true;
                lblEnableJobCosting.Text = securityLocal.EnableJobCosting ? "On" : "Off";
            }
        }
        /// <summary>
        /// Runs the interactive OpenID Connect sign-in through the IBrowser from DependencyService
        /// and returns one claim of the signed-in user. It returns null on an error or when that
        /// claim is missing, and the caller treats null or empty as a failed sign-in.
        /// </summary>
        private async Task<string> SSO_Login(LoginSkinSetting loginSkinSetting)
        {
            // Default claim for the user name, replaced when the skin setting names its own claim
            // type.
            string claimType = "preferred_username";
            var browser = DependencyService.Get<IBrowser>();
            var options = new IdentityModel.OidcClient.OidcClientOptions
            {
                Scope = "openid profile",
                Authority = loginSkinSetting.Authority,
                ClientId = loginSkinSetting.ClientID,
                RedirectUri = "mireriopunchclockapp://callback",
                Browser = browser,
                ResponseMode = IdentityModel.OidcClient.OidcClientOptions
                 .AuthorizeResponseMode.FormPost

            };

            // A non-empty Scope from the skin setting replaces the default scope outright rather
            // than adding to it.
            if (!string.IsNullOrEmpty(loginSkinSetting.Scope))
            {
                options.Scope = loginSkinSetting.Scope;
            }
            if(!string.IsNullOrEmpty(loginSkinSetting.ClaimType))
            {
                claimType = loginSkinSetting.ClaimType;
            }

            // Turns off the library's check that endpoints in the discovery document belong to the
            // authority, so a provider whose endpoints sit on other hosts still loads.
            options.Policy.Discovery.ValidateEndpoints = false;

            var oidcClient = new IdentityModel.OidcClient.OidcClient(options);
            var loginResult = await oidcClient.LoginAsync(new IdentityModel.OidcClient.LoginRequest());
            if (loginResult.IsError)
            {
                // The error is shown and null is returned, which the caller reports as no login
                // returned from SSO.
                Device.BeginInvokeOnMainThread(() => DisplayAlert(Strings.Alert, loginResult.Error, Strings.OK));
                return null;
            }

            // Stored before the claim lookup so that Login can send it as the PasswordToken, even
            // though only the user name is returned.
            _ssoIdentityToken = loginResult.IdentityToken;
            // Claim types compare case-insensitively, so a setting of "Preferred_Username" still
            // matches "preferred_username"; the first match wins.
            return  loginResult.User.Claims
                .FirstOrDefault(c => c.Type.Equals(claimType, StringComparison.CurrentCultureIgnoreCase))?.Value;
        }
        /// <summary>
        /// Ends the provider session using the same authority, client and scope rules as SSO_Login,
        /// plus a post-logout redirect to the app's callback URI; the claim type setting plays no
        /// part here.
        /// </summary>
        private async Task<IdentityModel.OidcClient.LogoutResult> SSO_Logout(LoginSkinSetting loginSkinSetting)
        {
            var browser = DependencyService.Get<IBrowser>();
            var options = new IdentityModel.OidcClient.OidcClientOptions
            {
                Scope = "openid profile",
                Authority = loginSkinSetting.Authority,
                ClientId = loginSkinSetting.ClientID,
                RedirectUri = "mireriopunchclockapp://callback",
                PostLogoutRedirectUri = "mireriopunchclockapp://callback",
                Browser = browser,
                ResponseMode = IdentityModel.OidcClient.OidcClientOptions
                 .AuthorizeResponseMode.FormPost

            };

            if (!string.IsNullOrEmpty(loginSkinSetting.Scope))
            {
                options.Scope = loginSkinSetting.Scope;
            }

            options.Policy.Discovery.ValidateEndpoints = false;

            var oidcClient = new IdentityModel.OidcClient.OidcClient(options);
            return await oidcClient.LogoutAsync(new IdentityModel.OidcClient.LogoutRequest());
        }
        /// <summary>
        /// Handles Next in both modes; any exception on either path, including one thrown inside
        /// Login, ends in the generic Login Exception alert.
        /// </summary>
        async void OnLoginButtonClicked(object sender, EventArgs e)
        {
            try
            {
                var loginViewModel = BindingContext as LoginViewModel;
                LoginSkinSetting loginSkinSetting = null;

                //SSO is enabled when the Username box is not visible.
                if (stkUsername.IsVisible)
                {
                    // Direct login with the typed fields; Login validates them itself.
                    await Login(loginViewModel, false);
                }
                else
                {
                    // Trailing spaces are dropped, so a subdomain made only of spaces becomes
                    // empty and is rejected before any request is made.
                    var subdomain = loginViewModel.Subdomain.TrimEnd();
                    if (string.IsNullOrEmpty(subdomain))
                    {
                        Device.BeginInvokeOnMainThread(() => DisplayAlert(Strings.Alert, Strings.MissingRequiredFields, Strings.OK));
                        return;
                    }
                    DialogService.ShowLoading(Strings.CheckingSubdomain);

                    // This GetAuthentication call uses fixed credentials only to test the
                    // subdomain: its success is ignored, and only a "Cannot locate this database"
                    // log message counts as failure.
                    var tfCredentials = new MireRioCredentials()
                    {
                        Subdomain = subdomain,
                        Username = "punchclockcheck",
                        Password = "punchclockcheck",
                        Login = "Employee"
                    };

                    var postData = new PostData()
                    {
                        TFCredentials = tfCredentials,
                        Request = "R-TFPunchClock"
                    };

                    var restCallWrapperRequest = new RestCallWrapperRequest()
                    {
                        postData = postData
                    };

                    var service = new RestService();
                    var response = await service.ExecuteAsync(restCallWrapperRequest, "GetAuthentication");

                    // Loading is hidden before the result is checked, so the early returns below
                    // leave no spinner showing.
                    DialogService.HideLoading();

                    if (response.ExceptionThrown == true)
                    {
                        Device.BeginInvokeOnMainThread(() => DisplayAlert(Strings.Alert, response.Message, Strings.OK));
                        return;
                    }

                    // A case-sensitive substring search over every log message, not just the
                    // first.
                    var foundMessage = response.GetAuthenticationResult.Log.Messages.FirstOrDefault(c => c.Description.IndexOf("Cannot locate this database") != -1);
                    if (foundMessage != null)
                    {
                        Device.BeginInvokeOnMainThread(() => DisplayAlert(Strings.Alert, "Could not find Subdomain", Strings.OK));
                        return;
                    }

                    // A null result is handled as a subdomain without SSO.
                    loginSkinSetting = await GetSSOLoginSkinSetting(loginViewModel.Subdomain.TrimEnd());

                    if (loginSkinSetting != null)
                    {
                        // SSO_Login also stores the identity token that Login sends along with
                        // this user name.
                        var username = await SSO_Login(loginSkinSetting);
                        if(string.IsNullOrEmpty(username))
                        {
                            Device.BeginInvokeOnMainThread(() => DisplayAlert(Strings.Alert, "No login returned from SSO", Strings.OK));
                            return;
                        }
                        await Login(loginViewModel, true, username, subdomain);
                        return;
                    }
                    else
                    {
                        // Falls back to direct login: once the username box is visible, the next
                        // tap of Next goes straight to Login.
                        SecurityLocal securityLcl = await AccountService.RetrieveCredentials();
                        LogoutButton.IsVisible = securityLcl.IsAuthenticated && securityLcl.IsSetupComplete;
                        stkUsername.IsVisible = true;
                        stkOptions.IsVisible = false;

                    }
                }
            }
            catch(Exception ex)
            {
                Device.BeginInvokeOnMainThread(() => DisplayAlert(Strings.Alert, "Login Exception", Strings.OK));
            }
        }
        /// <summary>
        /// Authenticates either with the view model's fields or, for SSO, with the provider's user
        /// name, an empty password and the stored identity token, then saves the result and sends
        /// the user to the right setup step. Only non-SSO input is checked through IsValid.
        /// </summary>
        private async Task Login(LoginViewModel loginViewModel, bool isSSO, string ssoUsername = "", string subdomain = "")
        {
            if (isSSO)
            {
                // Writing the SSO values into the view model keeps the bound fields and the saved
                // SecurityLocal consistent with what was sent.
                loginViewModel.Subdomain = subdomain;
                loginViewModel.Username = ssoUsername;
                loginViewModel.Password = string.Empty;
            }
            else if (!loginViewModel.IsValid)
            {
                Device.BeginInvokeOnMainThread(() => DisplayAlert(Strings.Alert, Strings.MissingRequiredFields, Strings.OK));
                return;
            }

            DialogService.ShowLoading(Strings.CheckingCredentials);

            // Fields are trimmed at the end only, so leading spaces are sent as typed.
            var tfCredentials = new MireRioCredentials()
            {
                Subdomain = loginViewModel.Subdomain.TrimEnd(),
                Username = loginViewModel.Username.TrimEnd(),
                Password = loginViewModel.Password.TrimEnd(),
                Login = "Employee",
                IsSSO = isSSO,
                PasswordToken = isSSO ? _ssoIdentityToken : null
            };

            var postData = new PostData()
            {
                TFCredentials = tfCredentials,
                Request = "R-TFPunchClock"
            };

            var restCallWrapperRequest = new RestCallWrapperRequest()
            {
                postData = postData
            };

            var service = new RestService();
            var response = await service.ExecuteAsync(restCallWrapperRequest, "GetAuthentication");

            DialogService.HideLoading();

            // Success needs both a result and a log reporting Success; anything else falls through
            // to the error branches below, which are tried in order.
            if (response.GetAuthenticationResult != null
                && response.GetAuthenticationResult.Log != null
                && response.GetAuthenticationResult.Log.Success)
            {
                // Session info is stored globally before the clock settings call that follows.
                Globals.SessionInfo = response.GetAuthenticationResult.SessionInfo;

                // For SSO the Password is the empty string set above, while PasswordToken comes
                // from the server's Security result rather than from the identity token.
                SecurityLocal securityLocal = new SecurityLocal()
                {
                    Subdomain = loginViewModel.Subdomain.TrimEnd(),
                    Username = loginViewModel.Username.TrimEnd(),
                    Password = loginViewModel.Password.TrimEnd(),
                    Request = loginViewModel.Request.TrimEnd(),
                    ImportLabel = loginViewModel.ImportLabel.TrimEnd(),
                    EnableJobCosting = loginViewModel.EnableJobCosting,
                    IsAuthenticated = true,
                    PreferredName = response.GetAuthenticationResult.Security.PreferredName,
                    IsQRCodeMenuItemVisible = response.GetAuthenticationResult.Security.IsQRCodeMenuItemVisible,
                    IsSSO = isSSO,
                    PasswordToken = response.GetAuthenticationResult.Security.PasswordToken,
                    Code = response.GetAuthenticationResult.Security.Code
                };


                // Saved before permissions and clock settings so the authenticated state is stored
                // even if setup stops partway; SetClockSettings saves again with its own values.
                await AccountService.SaveCredentials(securityLocal);

                // Camera access is requested only when the server enables the QR code item;
                // location is always requested.
                if (securityLocal.IsQRCodeMenuItemVisible)
                {
                    await CameraPermissions();
                }
                await LocationPermissions();

                // SetClockSettings returns null unless the settings call succeeds, and a null here
                // sends the user to LoginPageSettings.
                var clockSettingsResponse = await SetClockSettings(securityLocal);
                if (clockSettingsResponse != null)
                {
                    //If no jobcosting, don't get the second setup page
                    if ((clockSettingsResponse.EnableJobCosting == false))
                    {
                        securityLocal.IsSetupComplete = true;
                        await AccountService.SaveCredentials(securityLocal);
                        // Setup is flagged complete and saved before returning to the root page.
                        await Navigation.PopToRootAsync();
                    }
                    else
                    {
                        // Also reached when EnableJobCosting is null, since null == false is false
                        // for a nullable bool; setup is then left incomplete for LoginPageSettings
                        // to finish.
                        await Navigation.PushAsync(new LoginPageSettings());
                    }
                }
                else
                {
                    await Navigation.PushAsync(new LoginPageSettings());
                }


            }
            else if (response.ExceptionThrown == true)
            {
                // Reports a call failure flagged by RestService.
                Device.BeginInvokeOnMainThread(() => DisplayAlert(Strings.Alert, response.Message, Strings.OK));
            }
            else if (response.GetAuthenticationResult != null
                && response.GetAuthenticationResult.Log != null
                && response.GetAuthenticationResult.Log.UserMessages != null
                && response.GetAuthenticationResult.Log.UserMessages.Count > 0
                && response.GetAuthenticationResult.Log.UserMessages.First().Description.IndexOf("Unidentified request", StringComparison.CurrentCultureIgnoreCase) > -1)
            {
                // Only the first user message is checked, case-insensitively, for "Unidentified
                // request".
                Device.BeginInvokeOnMainThread(() => DisplayAlert(Strings.Alert, "This system is not setup for punch clock access (request missing)", Strings.OK));
            }
            else if(isSSO)
            {
                // The SSO user name is appended so the user can see which account the server
                // rejected.
                Device.BeginInvokeOnMainThread(() => DisplayAlert(Strings.Alert, Strings.InvalidCredentialsSSO + Environment.NewLine + ssoUsername, Strings.OK));
            }
            else
            {
                Device.BeginInvokeOnMainThread(() => DisplayAlert(Strings.Alert, Strings.InvalidCredentials, Strings.OK));
            }
        }
        /// <summary>
        /// Asks for camera access when it is not yet granted, showing the rationale alert first
        /// when the platform says one should be shown; any exception is caught and ignored so login
        /// continues.
        /// </summary>
        private async Task CameraPermissions()
        {
            try
            {
                if (await CrossPermissions.Current.CheckPermissionStatusAsync<CameraPermission>() != PermissionStatus.Granted)
                {
                    if (await CrossPermissions.Current.ShouldShowRequestPermissionRationaleAsync(Permission.Camera))
                    {
                        await DisplayAlert("Camera", "Camera access is required for QR Code scanner", "OK");
                    }
                    await CrossPermissions.Current.RequestPermissionAsync<CameraPermission>();
                }
            }
            catch (Exception ex)
            {

            }
        }
        /// <summary>
        /// Asks for location access when it is not yet granted; an exception is shown as an alert
        /// and login continues.
        /// </summary>
        private async Task LocationPermissions()
        {
            try
            {
                if (await CrossPermissions.Current.CheckPermissionStatusAsync<LocationPermission>() != PermissionStatus.Granted)
                {
                    await CrossPermissions.Current.RequestPermissionAsync<LocationPermission>();
                }
            }
            catch (Exception exc)
            {
                Device.BeginInvokeOnMainThread(() => DisplayAlert(Strings.Alert, exc.Message, Strings.OK));
            }
        }
        /// <summary>
        /// Loads clock settings and, on a successful log, copies the confirmation text and any job
        /// costing value into the given SecurityLocal and saves it; when EnableJobCosting has no
        /// value, the stored one is kept. Otherwise it returns null and saves nothing.
        /// </summary>
        private async Task<ClockSettingsResponse> SetClockSettings(SecurityLocal securityLocal)
        {
            var clockSettingsHelper = new ClockSettingsHelper();
            var clockSettingsResponse = await clockSettingsHelper.GetClockSettings();

            if(clockSettingsResponse != null && clockSettingsResponse.Log != null && clockSettingsResponse.Log.Success)
            {
                securityLocal.ConfirmationText = clockSettingsResponse.ConfirmationText;
                if (clockSettingsResponse.EnableJobCosting.HasValue)
                {
                    securityLocal.EnableJobCosting = clockSettingsResponse.EnableJobCosting.Value;
                }
                await AccountService.SaveCredentials(securityLocal);
                return clockSettingsResponse;
            }
            else
            {
                return null;
            }
        }
        /// <summary>
        /// Fetches the SSO provider settings for a subdomain behind a loading indicator; callers
        /// take a null result to mean the subdomain has no SSO.
        /// </summary>
        private async Task<LoginSkinSetting> GetSSOLoginSkinSetting(string subdomain)
        {
            DialogService.ShowLoading();

            var restCallWrapperRequest = new RestCallWrapperRequest()
            {
                subdomain = subdomain
            };

            var service = new RestService();
            var response = await service.ExecuteAsync(restCallWrapperRequest, "GetSSOLoginSkinSetting");

            DialogService.HideLoading();

            return response.GetSSOLoginSkinSettingResult;
        }

        /// <summary>
        /// Clears the saved sign-in state first, then tries to end the provider session; any error
        /// there is shown, but the page still returns to the root.
        /// </summary>
        private async void LogoutButton_Clicked(object sender, EventArgs e)
        {
            SecurityLocal securityLocal = await AccountService.RetrieveCredentials();
            // The chained assignment sets all three flags to false, while Subdomain and Username
            // are kept so OnAppearing fills the form with them next time.
            securityLocal.IsAuthenticated = securityLocal.IsSetupComplete = securityLocal.IsSSO = false;
            securityLocal.Password = securityLocal.PasswordToken = string.Empty;
            await AccountService.SaveCredentials(securityLocal);

            try
            {
                // The skin setting is looked up again instead of relying on the IsSSO flag just
                // cleared, so any subdomain with SSO settings gets a provider logout.
                var loginSkinSetting = await GetSSOLoginSkinSetting(securityLocal.Subdomain);
                if(loginSkinSetting != null)
                {
                    await SSO_Logout(loginSkinSetting);
                }
            }
            catch (Exception ex)
            {
                Device.BeginInvokeOnMainThread(() => DisplayAlert(Strings.Alert, ex.Message, Strings.OK));
            }

            await Navigation.PopToRootAsync();
        }
    }
}
