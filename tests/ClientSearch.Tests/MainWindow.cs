using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using ClientTestKit;
using LanbeVo;
using DataView = LanbeVo.DataView;
using Store = Torvivia.ServerStandIn.Store;
using Torvivia.WindowsClient;
using GarleVia;
using Torvivia.WindowsClient.TorviviaServiceReference;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]
[assembly: CleanUi]

namespace ClientSearch.Tests
{
    /// <summary>The client signed in with its main window open (see <see cref="SignedIn"/>): one for all tests of the project.</summary>
    public sealed class MainWindow : SignedIn
    {
        /// <summary>A group of the stand-in in which the signed-in user is owner; the client reloads its groups.</summary>
        internal TorviviaGroup NewGroup(string name) => NewGroup(name, Role.Owner, VersioningType.FourteenEditingDays);

        /// <summary>Sets the condition control's first condition: field (by name), operator (by resource key), value.</summary>
        internal static void SetCondition(RootConditionControl root, string field, string op, string value)
        {
            var single = Field<SingleConditionControl>(root, "_conditionControl");
            var fields = Field<ZALVITRO.FormsUtilities.Controls.TreeViewComboBox>(single, "_fieldComboBox").TreeView;
            Call(fields, "OnAfterSelect", new TreeViewEventArgs(All(fields.Nodes).Single(n => n.Text == field), TreeViewAction.ByMouse));
            var operators = Field<ComboBox>(single, "_operatorComboBox");
            operators.SelectedItem = operators.Items.Cast<object>().Single(o => o.ToString() == op);
            Field<Control>(single, "_value1").Text = value;
        }

        /// <summary>The rows the data view holds (those it has fetched), by name.</summary>
        public static string[] RowNames(DataView view)
        {
            var cache = Field<DataViewRowCache>(view, "_cache");
            var rows = Field<IDictionary>(cache, "_dataRowCache");
            lock (Field<object>(cache, "_dataRowCacheLock"))
                return rows.Values.Cast<IDataRow>().Select(r => r.RowName).OrderBy(n => n).ToArray();
        }

        /// <summary>A text field of the group.</summary>
        internal Guid NewField(Guid groupId, string caption)
        {
            var field = new SingleLineTextPropDef { Id = Guid.NewGuid(), GroupId = groupId, Caption = caption, PropType = PropertyDefinitionType.SingleLineTextPropDef, ContentType = ContentType.Content, PropSourceType = PropertyDefinitionSourceType.UserDefined };
            lock (Store.Sync)
                Store.PropertyDefinitions[field.Id] = field;
            return field.Id;
        }

        internal TorviviaProperty Text(Guid fieldId, string value) => new SingleLineTextProperty { PropertyDefId = fieldId, Value = value };

        /// <summary>A folder (no condition) or magnet of the group.</summary>
        internal Guid NewMagnet(Guid groupId, string name, Condition condition = null, Guid parentId = default(Guid))
        {
            lock (Store.Sync)
                return Store.NewMagnet(groupId, parentId, name, condition, UserId).Id;
        }

        /// <summary>A document of the group, with the text as its file and the fields when given.</summary>
        internal Guid NewDoc(Guid groupId, string name, string text = null, TorviviaProperty[] fields = null)
        {
            lock (Store.Sync)
            {
                var doc = Store.NewDoc(groupId, name, UserId);
                doc.Content.Properties = fields ?? doc.Content.Properties;
                if (text != null)
                {
                    var upload = new Store.Upload { ContentId = doc.Content.Id, NotCompressed = true, Finished = true };
                    upload.Parts.Add(Encoding.UTF8.GetBytes(text));
                    var id = Guid.NewGuid();
                    Store.Uploads[id] = upload;
                    doc.Files.Add(id);
                    doc.Content.FileVersion = 1;
                }
                return doc.Content.Id;
            }
        }
    }

    [CollectionDefinition("client")]
    public sealed class ClientCollection : ICollectionFixture<MainWindow>
    {
    }
}
