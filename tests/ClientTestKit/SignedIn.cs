using System;
using System.Linq;
using System.Windows.Forms;
using Torvivia.ServerStandIn;
using Torvivia.WindowsClient;
using Torvivia.WindowsClient.TorviviaServiceReference;
using Xunit;
using Program = Torvivia.WindowsClient.Program;

namespace ClientTestKit
{
    /// <summary>
    /// The stand-in and the client signed in as its first user with its main window open, as
    /// Program.Main opens it (the licence reminder answered): the fixture of a test project (its own
    /// fixture class derives from this one). At the end the user logs off.
    /// </summary>
    public class SignedIn : Kit, IDisposable
    {
        public readonly StandIn StandIn = new StandIn();
        public readonly Guid UserId;

        public SignedIn()
        {
            UserId = StandIn.SignIn();
            TorviviaClientSettings.SupressFirstHelp = true;
            // The hidden desktop window before the start, so the licence reminder is the newest window.
            Ui.Run(() => Program.MainForm = new MainForm(), 60);
            Ui.Run(() => DesktopDialog.Synchronizing = false);
            Ui.OnMessage();
            Ui.Run(() => Program.MainForm.Show(), 60);
        }

        public Guid Me => UserId;

        internal Store Store => StandIn.Store;

        /// <summary>The stand-in's other user.</summary>
        internal Guid Other { get { lock (Store.Sync) return Store.Accounts.First(a => a.User.Id != UserId).User.Id; } }

        /// <summary>
        /// A group of the stand-in (its name new when none is given) with the signed-in user in the role and
        /// the other user as owner, or in the other role when the signed-in user is the owner; the client reloads its groups.
        /// </summary>
        internal TorviviaGroup NewGroup(string name = null, Role role = Role.Owner, VersioningType versioning = VersioningType.All, Role otherRole = Role.None)
        {
            Guid id;
            lock (Store.Sync)
            {
                var group = Store.NewGroup(name ?? "G" + Guid.NewGuid().ToString("N").Substring(0, 6), role == Role.Owner ? UserId : Other, versioning, new ArchiveSettings { ArchiveType = ArchiveType.Manual, DateSettings = new DynamicDateSettings() });
                if (role != Role.Owner)
                    Store.SetRole(group, UserId, role);
                else if (otherRole != Role.None)
                    Store.SetRole(group, Other, otherRole);
                id = group.Id;
            }
            // A reload asked while the client's own reload runs (after a server message) gets the list it had.
            TorviviaGroup found = null;
            WaitFor(() => (found = Groups.Instance.GetGroups(true).SingleOrDefault(g => g.Id == id)) != null);
            return found;
        }

        /// <summary>The user logs off from the user menu: the window closes, the server has the user logged off.</summary>
        public virtual void Dispose()
        {
            Ui.Run(() => Field<ToolStripItem>(Window, "userLogoffMenuItem").PerformClick());
            lock (Store.Sync)
                Assert.Equal(UserState.LoggedOff, Store.Accounts.Single(a => a.User.Id == UserId).User.UserState);
            WaitFor(() => Window.IsDisposed);
            // The toolbox window, hidden once shown, stays undisposed under Mono, like other windows of the
            // client: their controls' finalizers would fail after the run (the X display is gone by then).
            Ui.Run(() =>
            {
                Field<ToolboxWindow>(Window, "_toolboxWindow").Dispose();
                foreach (var form in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Assembly == typeof(MainForm).Assembly).ToArray())
                    form.Dispose();
            });
            StandIn.Dispose();
            // The UI thread's loop ends here, so the test domain unloads without aborting it.
            Ui.Run(Application.ExitThread);
        }
    }
}
