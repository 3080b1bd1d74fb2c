using System;
using ClientTestKit;
using Torvivia.WindowsClient.TorviviaServiceReference;
using GarleVia;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]
[assembly: CleanUi]

namespace ClientMessages.Tests
{
    /// <summary>The client signed in as the stand-in's first user (Anna) with its main window open (see <see cref="SignedIn"/>); Ben is the other user.</summary>
    public sealed class MainWindow : SignedIn
    {
        public readonly Guid Ben;

        public MainWindow()
        {
            Ben = Other;
            // The client polls for the events it has subscribed to (the stand-in has no event service).
            WaitFor(() => { lock (Store.Sync) return Store.FindAccount(Me).Subscribed != TorviviaEventType.None; });
        }

        /// <summary>A group of the stand-in owned by Anna with Ben as editor; the client reloads its groups.</summary>
        internal TorviviaGroup NewGroup(string name) => NewGroup(name, Role.Owner, VersioningType.FourteenEditingDays, Role.Editor);
    }

    [CollectionDefinition("client")]
    public sealed class ClientCollection : ICollectionFixture<MainWindow>
    {
    }
}
