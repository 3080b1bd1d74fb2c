using ClientTestKit;
using Torvivia.WindowsClient.TorviviaServiceReference;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]
[assembly: CleanUi]

namespace ClientMain.Tests
{
    /// <summary>The client signed in with its main window open (see <see cref="SignedIn"/>): one for all tests of the project.</summary>
    public sealed class MainWindow : SignedIn
    {
        /// <summary>A group in which the signed-in user has the role (Admin unless given).</summary>
        internal TorviviaGroup NewGroup(string name, Role role = Role.Admin) => NewGroup(name, role, VersioningType.FourteenEditingDays);
    }

    [CollectionDefinition("client")]
    public sealed class ClientCollection : ICollectionFixture<MainWindow>
    {
    }
}
