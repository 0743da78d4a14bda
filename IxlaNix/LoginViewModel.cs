/*
 * Holds the login form's fields. Each setter stores the value and raises PropertyChanged by name
 * through BaseViewModel. IsValid is computed from Subdomain, Username and Password each time it is
 * read.
 */
namespace IxlaNix
{
    /// <summary>
    /// Used by the Login Form.
    /// </summary>
    public class LoginViewModel : BaseViewModel
    {
        private string _subdomain;
        public string Subdomain
        {
            get => _subdomain;
            // These setters raise PropertyChanged on every assignment, even when the value is
            // unchanged, because they do not go through SetProperty.
            set
            {
                _subdomain = value;
                OnPropertyChanged("Subdomain");
            }
        }

        private string _username;
        public string Username
        {
            get => _username;
            set
            {
                _username = value;
                OnPropertyChanged("Username");
            }
        }

        private string _password;
        public string Password
        {
            get => _password;
            set
            {
                _password = value;
                OnPropertyChanged("Password");
            }
        }

        private string _request;
        public string Request
        {
            get => _request;
            set
            {
                _request = value;
                OnPropertyChanged("Request");
            }
        }

        private string _importLabel;
        public string ImportLabel
        {
            get => _importLabel;
            set
            {
                _importLabel = value;
                OnPropertyChanged("ImportLabel");
            }
        }

        private bool _enableJobCosting;
        public bool EnableJobCosting
        {
            get => _enableJobCosting;
            set
            {
                _enableJobCosting = value;
                OnPropertyChanged("EnableJobCosting");
            }
        }

        /// <summary>
        /// It raises no change notification of its own, so it reflects the current fields only when
        /// read.
        /// </summary>
        public bool IsValid
        {
            get
            {
                // All three fields are required: null, empty or whitespace in any of them gives
                // false. For example, a Password of "   " fails the check. Request, ImportLabel
                // and EnableJobCosting are not checked.
                var isValid = true;

                if (string.IsNullOrWhiteSpace(this.Subdomain))
                {
                    isValid = false;
                }
                if (string.IsNullOrWhiteSpace(this.Username))
                {
                    isValid = false;
                }
                if (string.IsNullOrWhiteSpace(this.Password))
                {
                    isValid = false;
                }

                return isValid;
            }
        }
    }
}
