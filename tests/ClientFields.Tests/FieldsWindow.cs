using System;
using System.Linq;
using System.Reflection;
using ClientTestKit;
using Torvivia.ServerStandIn;
using Torvivia.WindowsClient;
using Torvivia.WindowsClient.TorviviaServiceReference;
using Xunit;
using Program = Torvivia.WindowsClient.Program;

[assembly: CollectionBehavior(DisableTestParallelization = true)]
[assembly: CleanUi]

namespace ClientFields.Tests
{
    /// <summary>The client signed in as the stand-in's first user, main window open, with one group of his opened (stamps and fields are designed in the open group).</summary>
    public sealed class FieldsWindow : SignedIn
    {
        public readonly Guid GroupId;

        public FieldsWindow()
        {
            GroupId = NewGroup("Design group", otherRole: Role.Editor).Id;
            Ui.Run(() =>
            {
                Contacts.Refresh();
                GroupControl.ShowGroup(GroupId, true);
            });
        }

        /// <summary>A text field of the group, added through the service as the client adds it; gives its id.</summary>
        internal Guid NewField(string caption, Guid propGroupId = default(Guid)) => Ui.Run(() =>
        {
            var response = ServiceClient.TorviviaServiceClient.AddPropertyDefinition(new AddPropertyDefinitionArg
            {
                PropertyDefinition = new SingleLineTextPropDef { GroupId = GroupId, Name = caption, PropGroupId = propGroupId }
            });
            Assert.Equal(AddPropertyDefinitionResult.Successfully, response.Result);
            Cache.PropertyDefinitions.Clear();
            return response.PropertyDefinition.Id;
        });
    }

    [CollectionDefinition("client")]
    public sealed class ClientCollection : ICollectionFixture<FieldsWindow>
    {
    }
}
