/*
 * Checks two client editors by building them directly rather than through the main window. The
 * condition editor is a non-public type, so it is loaded from the client assembly by name,
 * constructed through reflection, and read back through its ToCondition method. A condition that
 * goes in should come back with the same shape. The selection values test hosts the editor in a
 * visible form, pumps the message loop after each step, and then reads the value tree through a
 * nested non-public helper.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Torvivia.WindowsClient;
using Torvivia.WindowsClient.TorviviaServiceReference;
using Xunit;
using ContentType = GarleVia.ContentType;

namespace ClientScreens.Tests
{
    public class ScreenTests
    {
        /// <summary>
        /// The flags cover static and instance members, public and non-public, so that constructors
        /// and helpers that are not public can still be found.
        /// </summary>
        private const BindingFlags Any = BindingFlags.Static | BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;
        /// <summary>
        /// Any public client type will serve to reach the assembly; it is used to resolve the
        /// non-public client types by their full name.
        /// </summary>
        private static readonly Assembly Client = typeof(TreeDesignerControl).Assembly;

        /// <summary>
        /// GetType is called with throwOnError set to true, so a type that is not found fails the
        /// test with an exception instead of returning null.
        /// </summary>
        private static Type ClientType(string name) => Client.GetType("Torvivia.WindowsClient." + name, true);

        [Fact]
        public void ConditionEditorGivesBackTheConditionsItShowsAndKeepsTheOnesItCannotEdit()
        {
            var text = new SingleLineTextPropDef { Id = Guid.NewGuid(), Caption = "Subject", ContentType = ContentType.Content };
            var amount = new LongPropDef { Id = Guid.NewGuid(), Caption = "Amount", ContentType = ContentType.Content };
            var fields = new PropertyDefinition[] { text, amount };
            // CreateInstance is given the Any flags so that a non-public constructor matches. The
            // arguments are passed positionally and must match that constructor's parameter list
            // exactly; the condition to show is the fourth argument.
            Func<Condition, object> editor = condition => Activator.CreateInstance(ClientType("RootConditionControl"), Any, null,
                new object[] { 600, fields, ContentType.Content, condition, null, true, Guid.Empty }, null);
            // GetMethod(string) only finds a public method, so ToCondition has to stay public on
            // the control. It is invoked with false as its only argument.
            Func<object, Condition> read = root => (Condition)root.GetType().GetMethod("ToCondition").Invoke(root, new object[] { false });

            // The group mixes a text condition, a number condition and a TypeCondition that names
            // no field. Each one is expected back at its own index and with its own values,
            // including the one the editor cannot show.
            var back = (ConditionGroup)read(editor(new ConditionGroup
            {
                Operator = LogicalOperator.Or,
                SubConditions = new Condition[]
                {
                    new ContainsAnyStringCondition { FieldIds = new[] { new SearchFieldId(text.Id, ContentType.Content) }, Terms = new[] { "invoice", "bill" } },
                    new ComparingLongCondition { FieldIds = new[] { new SearchFieldId(amount.Id, ContentType.Content) }, Operator = ValueComparingOperator.GreaterThan, Value = 500000 },
                    new TypeCondition(),
                }
            }));
            Assert.Equal(LogicalOperator.Or, back.Operator);
            var contains = Assert.IsType<ContainsAnyStringCondition>(back.SubConditions[0]);
            Assert.Equal(new[] { "invoice", "bill" }, contains.Terms);
            Assert.Equal(text.Id, Assert.Single(contains.FieldIds).FieldId);
            var comparing = Assert.IsType<ComparingLongCondition>(back.SubConditions[1]);
            Assert.Equal(ValueComparingOperator.GreaterThan, comparing.Operator);
            Assert.Equal(500000, comparing.Value);
            Assert.IsType<TypeCondition>(back.SubConditions[2]);

            // A new condition searches all text fields; without a term there is none.
            Assert.Null(read(editor(null)));
        }

        [Fact]
        public void SelectionValuesEditorBuildsTheTreeOfValues()
        {
            // The editor belongs to the SelectionValue; its Control and TreeDesigner are the
            // pieces the test uses.
            var selectionValue = new SelectionValue(new SelectionPropDef { Name = "Colour" });
            using (var form = new Form())
            {
                selectionValue.Control.Dock = DockStyle.Fill;
                form.Controls.Add(selectionValue.Control);
                var root = selectionValue.TreeDesigner;
                var red = new TreeDesignerSelectionValue("Red", Guid.NewGuid(), false) { MainDesignerControl = root };
                var blue = new TreeDesignerSelectionValue("Blue", Guid.NewGuid(), true) { MainDesignerControl = root };
                root.AddRow(red);
                root.AddRow(blue);
                // The form is shown and DoEvents is called so that the control handles exist and
                // the queued layout runs before any rows are selected or moved.
                form.Show();
                Application.DoEvents();

                // A new entry below "Blue", moved one level down: it becomes a value under "Blue".
                blue.Selected = true;
                root.MenuControl.AddVerticalButton();
                Application.DoEvents();
                root.SelectedControl.MoveControl(false, false, false, true);
                Application.DoEvents();

                // SelValNode is a private nested type, so its static GetSelectionValueNodes method
                // is reached through reflection and invoked with null as the target.
                var getNodes = typeof(PropDefProperty).GetNestedType("SelValNode", BindingFlags.NonPublic).GetMethod("GetSelectionValueNodes");
                var nodes = (SelectionValueNode[])getNodes.Invoke(null, new object[] { root, null });
                Assert.Equal(new[] { "Red", "Blue" }, nodes.Select(n => n.Value));
                Assert.Single(nodes[1].Nodes);
                // Blue was built with true as its third argument and Red with false. The keys
                // therefore hold only Blue's id, and the new child does not add a key of its own.
                Assert.Equal(new[] { blue.Id }, selectionValue.CheckedItemsChildNodes.Keys);
            }
        }
    }
}
