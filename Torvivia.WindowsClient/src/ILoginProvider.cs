using Torvivia.WindowsClient.TorviviaServiceReference;
using JetBrains.ReSharper.Annotations;

namespace Torvivia.WindowsClient
{
    public interface ILoginProvider
    {
        /// <summary>
        /// Credentials that Login uses.
        /// </summary>
        string Username { get; set; }

        string Password { get; set; }

        /// <summary>
        /// Gets the user id after login has finished.
        /// </summary>
        System.Guid AuthenticatedUserId { get; }

        /// <summary>
        /// Gets the other instance in case the method Login returns LoginStatus.AnotherInstance.
        /// </summary>
        ClientInstance OtherInstance { get; }

        /// <summary>
        /// The user who logged in; set after Login succeeds.
        /// </summary>
        TorviviaUser User { get; }

        LoginStatus Login();
    }
}
