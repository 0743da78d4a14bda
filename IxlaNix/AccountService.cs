/*
 * Stores one set of user settings and credentials in the device's secure storage and reads it
 * back. SaveCredentials packs a SecurityLocal into a Xamarin.Auth Account: Username goes on the
 * account and every other field becomes a string entry in its Properties dictionary. That account
 * is serialized to JSON and written under a single fixed key, so each save replaces the previous
 * one. RetrieveCredentials reverses the path: it reads the JSON, deserializes it, and copies each
 * property back through GetProperty. Boolean entries are parsed from their stored text. Read
 * failures are absorbed, so callers always get a SecurityLocal back, never an exception.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Xamarin.Auth;
using Xamarin.Essentials;

namespace IxlaNix
{
    /// <summary>
    /// Xamarin Secure Storage Container Account
    /// </summary>
    public static class AccountService
    {
        /// <summary>
        /// The single secure-storage key used by both SaveAsync and FindAccountAsync, so only one
        /// account can be held at a time.
        /// </summary>
        private const string _ServiceID = "MireRioClockCredentials";

        /// <summary>
        /// Save the Account information in the Secure Container
        /// </summary>
        /// <param name="account">Containing credentials information</param>
        /// <returns>Task</returns>
        private static async Task SaveAsync(Account account)
        {
            // The whole Account, including its Properties dictionary, becomes one JSON string,
            // because secure storage holds only string values.
            var serializedAccount = JsonConvert.SerializeObject(account);
            await SecureStorage.SetAsync(_ServiceID, serializedAccount);
        }

        /// <summary>
        /// Search for the Account information in the Secure Container
        /// </summary>
        /// <returns>Task</returns>
        private static async Task<Account> FindAccountAsync()
        {
            // The read happens outside the try, so a failure in secure storage itself propagates
            // to the caller; RetrieveCredentials catches it there.
            var serializedAccount = await SecureStorage.GetAsync(_ServiceID);

            // If nothing is stored under the key, or the stored text does not parse as an Account,
            // this path ends in the null return below.
            try
            {
                var deserializedAccount = JsonConvert.DeserializeObject<Account>(serializedAccount);
                return deserializedAccount;
            }
            catch
            {

            }

            // A null result means "no usable saved account". RetrieveCredentials treats this the
            // same as a first run.
            return null;
        }

        /// <summary>
        /// Save the username and password to the device.
        /// Secure Container for the technically adept.
        /// </summary>
        /// <param name="security">Security object containing the data to save</param>
        public static async Task SaveCredentials(SecurityLocal security)
        {
            // Booleans are stored with ToString, giving "True" or "False", which Convert.ToBoolean
            // reads back in RetrieveCredentials. Every key here must be distinct, because the
            // collection initializer calls Add.
            await AccountService.SaveAsync(new Account
            {
                Username = security.Username,
                Properties = {
                    { "Code", security.Code },
                    { "Subdomain",  security.Subdomain  },
                    { "Password",  security.Password  },
                    { "Request",  security.Request  },
                    { "WorkAreaCode",  security.WorkAreaCode  },
                    { "WorkAreaDescription",  security.WorkAreaDescription  },
                    { "ImportLabel",  security.ImportLabel  },
                    { "IsAuthenticated",  security.IsAuthenticated.ToString()  },
                    { "IsSetupComplete",  security.IsSetupComplete.ToString()  },
                    { "EnableJobCosting",  security.EnableJobCosting.ToString()  },
                    { "PreferredName",  security.PreferredName  },
                    { "IsQRCodeMenuItemVisible",  security.IsQRCodeMenuItemVisible.ToString()  },
                    { "IsSSO",  security.IsSSO.ToString()  },
                    { "PasswordToken", security.PasswordToken },
                    { "ConfirmationText", security.ConfirmationText }
                }
            });
        }

        /// <summary>
        /// Retrieve the username and password for the device.
        /// Gets the default username and password for the device!
        /// </summary>
        /// <returns>SecurityLocal</returns>
        public static async Task<SecurityLocal> RetrieveCredentials()
        {
            // Created before the try, so every exit returns this object with at least the
            // constructor's empty-string defaults.
            var security = new SecurityLocal();

            try
            {
                var account = await AccountService.FindAccountAsync();

                // With no saved account, the caller gets a fresh SecurityLocal with empty strings
                // and all flags false.
                if (account == null)
                {
                    return security;
                }

                // Fields are copied one by one in this order. If a step throws, for example
                // Convert.ToBoolean on text that is not "True" or "False", the earlier fields stay
                // set and the later ones keep their defaults.
                security.Username = account.Username;
                security.Code = GetProperty(account.Properties, "Code");
                security.Subdomain = GetProperty(account.Properties, "Subdomain");
                security.Password = GetProperty(account.Properties, "Password");
                security.Request = GetProperty(account.Properties, "Request");
                security.WorkAreaCode = GetProperty(account.Properties, "WorkAreaCode");
                security.WorkAreaDescription = GetProperty(account.Properties, "WorkAreaDescription");
                security.ImportLabel = GetProperty(account.Properties, "ImportLabel");
                // The "false" default matters because Convert.ToBoolean throws on an empty string,
                // so a key missing from an older saved account reads as false instead of failing.
                security.IsAuthenticated = Convert.ToBoolean(GetProperty(account.Properties, "IsAuthenticated", "false"));
                security.IsSetupComplete = Convert.ToBoolean(GetProperty(account.Properties, "IsSetupComplete", "false"));
                security.EnableJobCosting = Convert.ToBoolean(GetProperty(account.Properties, "EnableJobCosting", "false"));
                security.PreferredName = GetProperty(account.Properties, "PreferredName");
                security.IsQRCodeMenuItemVisible = Convert.ToBoolean(GetProperty(account.Properties, "IsQRCodeMenuItemVisible", "false"));
                security.IsSSO = Convert.ToBoolean(GetProperty(account.Properties, "IsSSO", "false"));
                security.PasswordToken = GetProperty(account.Properties, "PasswordToken");
                security.ConfirmationText = GetProperty(account.Properties, "ConfirmationText");
            }
            catch (Exception)
            {

            }

            // Reached both on success and after a swallowed exception, so a partly filled object
            // is possible.
            return security;
        }

        /// <summary>
        /// Returns the stored value when the key exists, even if that value is null; otherwise it
        /// returns defaultValue. For example, a missing "Code" gives "", while a missing "IsSSO"
        /// with default "false" gives "false".
        /// </summary>
        private static string GetProperty(Dictionary<string, string> properties, string key, string defaultValue = "")
        {
            if (properties.ContainsKey(key))
            {
                return properties[key];
            }
            else
            {
                return defaultValue;
            }
        }
    }
}
