/*
 * Base login flow shared by the concrete providers. Login clears previous results and lets a
 * subclass supply Username and Password through GetUsernameAndPassword. It then resets the shared
 * ServiceClient and asks the service for the authenticated user. The service result becomes a
 * LoginStatus; the user, user ID or other instance are stored only for the matching outcome.
 */
using System;
using System.Windows.Forms;
using Torvivia.ClientExceptions;
using Torvivia.WindowsClient.TorviviaServiceReference;

namespace Torvivia.WindowsClient
{
    public abstract class TorviviaLoginProvider : ILoginProvider
    {
        public string Username { get; set; }
        public string Password { get; set; }
        public Guid AuthenticatedUserId
        {
            get;
            private set;
        }
        public ClientInstance OtherInstance { get; private set; }
        public TorviviaUser User { get; private set; }

        private void Reset()
        {
            OtherInstance = null;
            User = null;
            // After a failed or redirected login, AuthenticatedUserId stays the empty Guid and
            // User stays null.
            AuthenticatedUserId = default(Guid);
        }

        protected virtual bool GetUsernameAndPassword()
        {
            // The default keeps Username and Password as already set by the caller; returning
            // false aborts Login with UnexpectedFailure.
            return true;
        }
        public LoginStatus Login()
        {
            Reset();

            try
            {
                if (!GetUsernameAndPassword())
                {
                    return LoginStatus.UnexpectedFailure;
                }

                // Reset before the first call, so that call goes through a freshly reset
                // ServiceClient.
                ServiceClient.ResetServiceClient();

                GetAuthenticatedUserResponse getAuthenticatedUserResponse = ServiceClient.TorviviaServiceClient.GetAuthenticatedUser(new GetAuthenticatedUserArg());
                switch (getAuthenticatedUserResponse.Result)
                {
                    case GetAuthenticatedUserResult.Successfully:
                        {
                            User = getAuthenticatedUserResponse.User;
                            AuthenticatedUserId = getAuthenticatedUserResponse.User.Id;

                            return LoginStatus.Success;
                        }
                    case GetAuthenticatedUserResult.LoggedOnAtOtherInstance:
                        {
                            OtherInstance = getAuthenticatedUserResponse.OtherInstance;
                            // Only OtherInstance is set here; User and AuthenticatedUserId stay
                            // cleared by Reset.
                            return LoginStatus.AnotherInstance;
                        }
                    default:
                        {
                            if (getAuthenticatedUserResponse.AuthenticationError)
                            {
                                return LoginStatus.AuthenticationError;
                            }

                            // This exception is caught by the catch below, so the method still
                            // returns UnexpectedFailure.
                            throw new TorviviaClientException(string.Format("Error: getting authenticated user resulted '{0}'.", getAuthenticatedUserResponse.Result), true);
                        }
                }
            }
            catch (Exception ex)
            {
                // Every failure except a thread abort, including one thrown by
                // GetUsernameAndPassword, is passed to TorviviaClientException and ends as
                // UnexpectedFailure.
                if (ex is System.Threading.ThreadAbortException)
                {
                    throw;
                }
                new TorviviaClientException(ex, true);
            }
            return LoginStatus.UnexpectedFailure;
        }
    }
}
