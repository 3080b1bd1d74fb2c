/*
 * Provides a WinForms control for editing an annotation stamp: a property grid for border and
 * background, and a top-down panel of row controls. Show loads an existing definition, fetches the
 * group's property definitions from the service and builds one row control per row definition.
 * VisualStampDef reads the edited state back out, taking rows in their current panel order. A
 * floating menu adds, removes and moves rows around one active row. ShowMenu sets that row and
 * HideMenu clears it, so the menu handlers work on whichever row opened the menu.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using LanbeVo;
using GarleVia;
using Torvivia.WindowsClient.TorviviaServiceReference;
using ZALVITRO.Utilities;

using ColorValue = GarleVia.ColorValue;

namespace Torvivia.WindowsClient
{
    /// <summary>
    /// Represents a control for designing annotation stamps.
    /// </summary>
    public class VisualStampDesigner : UserControl
    {
        /// <summary>
        /// Gets property definitions.
        /// </summary>
        internal IList<PropertyDefinition> PropertyDefinitions
        {
            // Wraps the current array rather than copying it, so a wrapper taken before a later
            // Show keeps showing the old definitions; after construction the array is never null,
            // because Clear sets it to an empty array.
            get
            {
                return Array.AsReadOnly(_propertyDefinitions);
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="VisualStampDesigner"/> class.
        /// </summary>
        public VisualStampDesigner()
        {
            InitializeComponent();

            // Resets the grid and empties the rows panel, which also removes the one-pixel dummy
            // panel added by InitializeComponent.
            Clear();
        }



        /// <summary>
        /// Clears visual stamp.
        /// </summary>
        void Clear()
        {
            propertyGrid.SelectedObject = new VisualStampAppearance();
            stampLinesPanel.Controls.Clear();
            _propertyDefinitions = Empty<PropertyDefinition>.Array;
        }

        /// <summary>
        /// Shows visual stamp.
        /// </summary>
        /// <param name="groupId">Group ID which is used in stamp rows.</param>
        internal void Show(Guid groupId, TorviviaVisualStampDef visualStampDef)
        {
            // Clearing first means a null definition, a failed service call or an early return all
            // leave an empty designer instead of rows from the previous stamp.
            Clear();

            if (visualStampDef == null)
                return;

            // Transparency is derived from the background color's alpha channel; VisualStampDef
            // casts it back to a byte for that alpha.
            propertyGrid.SelectedObject = new VisualStampAppearance
            {
                BorderWidth = visualStampDef.BorderWidth,
                BorderColor = visualStampDef.BorderColor.ToColor(true),
                BackColor = visualStampDef.BackColor.ToColor(true),
                Transparency = visualStampDef.BackColor.A.ToTransparency(),
            };

            // With no row definitions the appearance stays filled in, but no service call is made
            // and PropertyDefinitions stays empty.
            if (visualStampDef.VisualStampRowDefs == null)
                return;

            // Requests only definitions of the given group that can be referenced from stamp
            // actions and visual stamp rows, across all sources and types.
            var response = ServiceClient.TorviviaServiceClient.GetPropertyDefinitions(new GetPropertyDefinitionsArg
            {
                Filter = new GetPropertyDefinitionsFilter
                {
                    GroupIds = groupId.WrapInArray(),
                    ContentTypeFilter = ContentType.Content,
                    SourceFilter = PropDefSourceType.All,
                    TypeFilter = PropDefType.All,
                    ReferencableFromStampActionsAndVisualStampRowsFilter = true,
                }
            });

            // On failure the appearance remains set but no rows are built and the definitions stay
            // empty.
            if (response.Result != GetPropertyDefinitionsResult.Successfully)
            {
                TorviviaMessageBox.ShowError("ErrorMessage.ErrorGettingPropertyDefinitions", true);
                return;
            }

            // Sorts the response array in place, so PropertyDefinitions exposes the definitions in
            // PropDefComparer order.
            Array.Sort(response.Definitions, PropDefComparer);
            _propertyDefinitions = response.Definitions;

            // Each row control receives the shared components container and this designer. An
            // unknown row type throws part-way through, and the rows added before it stay in the
            // panel.
            foreach (var def in visualStampDef.VisualStampRowDefs)
            {
                switch (def.RowType)
                {
                    case VisualStampRowType.Single:
                        {
                            stampLinesPanel.Controls.Add(new SingleColumnStampRow(components, this, (TorviviaVisualStampSingleColumnRowDef)def));
                        }
                        break;
                    case VisualStampRowType.Double:
                        {
                            stampLinesPanel.Controls.Add(new DoubleColumnStampRow(components, this, (TorviviaVisualStampDoubleColumnRowDef)def));
                        }
                        break;
                    default:
                        throw new NotSupportedValueException<VisualStampRowType>(def.RowType);
                }
            }
        }

        /// <summary>
        /// Compares two property definition for stamp designer.
        /// </summary>
        public static readonly IComparer<PropertyDefinition> PropDefComparer =
            PropertyDefinition.SourceTypeAndCaptionComparer(new ComparisonComparer<PropertyDefinitionSourceType>(
                (x, y) =>
                {
                    // Ranks source types Default, then Template, then UserDefined. For example,
                    // Template against UserDefined returns -1, and UserDefined against Default
                    // returns 1 through the y == Default check.
                    if (x == y)
                    {
                        return 0;
                    }
                    if (x == PropertyDefinitionSourceType.Default)
                    {
                        return -1;
                    }
                    if (y == PropertyDefinitionSourceType.Default)
                    {
                        return 1;
                    }
                    if (x == PropertyDefinitionSourceType.Template)
                    {
                        return -1;
                    }
                    if (y == PropertyDefinitionSourceType.Template)
                    {
                        return 1;
                    }
                    if (x == PropertyDefinitionSourceType.UserDefined)
                    {
                        return -1;
                    }
                    if (y == PropertyDefinitionSourceType.UserDefined)
                    {
                        return 1;
                    }

                    // Reached only when both values lie outside the three listed types and differ,
                    // because a single listed value returns earlier and equal values return 0.
                    throw new NotSupportedException();
                }));

        /// <summary>
        /// Shows menu to operate with rows.
        /// </summary>
        internal void ShowMenu(VisualStampRowBase stampRow, Point location)
        {
            // Only one row is selected at a time: the previously active row is deselected before
            // the new one takes over.
            if (_activeStampRow != null && _activeStampRow != stampRow)
            {
                _activeStampRow.Selected = false;
            }
            _activeStampRow = stampRow;
            // Remove is offered only when more than one row exists, so the menu can never empty
            // the panel.
            stampRowMenuControl.RemoveButtonVisible = stampLinesPanel.Controls.Count > 1;
            // The location arrives in screen coordinates and is converted relative to the menu's
            // parent.
            stampRowMenuControl.Location = stampRowMenuControl.Parent.PointToClient(location);
            stampRowMenuControl.BringToFront();
            stampRowMenuControl.Visible = true;
        }


        /// <summary>
        /// Gets visual stamp definition of designed stamp.
        /// </summary>
        internal TorviviaVisualStampDef VisualStampDef
        {
            get
            {
                // Casting assumes the grid still holds the VisualStampAppearance placed by Clear
                // or Show.
                var properties = (VisualStampAppearance)propertyGrid.SelectedObject;
                return new TorviviaVisualStampDef
                {
                    BorderWidth = properties.BorderWidth,
                    BorderColor = properties.BorderColor.ToColorValue(),
                    BackColor = properties.BackColor.ToColorValue((byte)properties.Transparency),
                    VisualStampRowDefs = stampLinesPanel.Controls.Cast<VisualStampRow>().Select(vsr => vsr.GetStampRowDef()).ToArray()
                };
            }
        }


        /// <summary>
        /// Hides menu.
        /// </summary>
        private void HideMenu()
        {
            // Called after every menu action and on leave or click outside a row, so stale
            // selection never survives the menu closing.
            if (_activeStampRow != null)
            {
                _activeStampRow.Selected = false;
            }
            _activeStampRow = null;
            stampRowMenuControl.Visible = false;
        }



        /// <summary>
        /// Visual stamp designer size is changed.
        /// </summary>
        private void VisualStampDesignerSizeChanged(object sender, EventArgs e)
        {
            // Keeps every row as wide as the designer itself.
            foreach (Control rows in stampLinesPanel.Controls)
            {
                rows.Width = Width;
            }
        }

        /// <summary>
        /// Visual stamp designer leave.
        /// </summary>
        private void VisualStampDesignerLeave(object sender, EventArgs e)
        {
            // Also wired to clicks on the designer, container and panels and to the grid's Enter,
            // so clicking elsewhere closes the menu.
            HideMenu();
        }


        /// <summary>
        /// The related event, fired on menu 
        /// "Sigle" button is cliced.
        /// </summary>
        private void StampRowMenuControlAppendSingle(object sender, EventArgs e)
        {
            // Add places the new row last, and SetChildIndex then moves it just below the active
            // row. With rows A, B, C and B active at index 1, the new row goes to index 2 and C
            // shifts to 3.
            var newControl = new SingleColumnStampRow(
                components, this, TorviviaVisualStampSingleColumnRowDef.Default());
            stampLinesPanel.Controls.Add(newControl);
            stampLinesPanel.Controls.SetChildIndex(
                newControl,
                stampLinesPanel.Controls.GetChildIndex(_activeStampRow) + 1);
            HideMenu();
        }

        /// <summary>
        /// The related event, fired on menu 
        /// "Double" button is cliced.
        /// </summary>
        private void StampRowMenuControlAppendDouble(object sender, EventArgs e)
        {
            // Same insertion as the single-column case, placing the new row directly below the
            // active row.
            var newControl = new DoubleColumnStampRow(
                components, this, TorviviaVisualStampDoubleColumnRowDef.Default());
            stampLinesPanel.Controls.Add(newControl);
            stampLinesPanel.Controls.SetChildIndex(
                newControl,
                stampLinesPanel.Controls.GetChildIndex(_activeStampRow) + 1);
            HideMenu();
        }
        
        /// <summary>
        /// The related event, fired on menu
        /// "Remove" button is cliced.
        /// </summary>
        private void StampRowMenuControlRemove(object sender, EventArgs e)
        {
            // The menu offers Remove only when at least two rows exist, so one row always remains.
            stampLinesPanel.Controls.Remove(_activeStampRow);
            HideMenu();
        }

        /// <summary>
        /// The related event, fired on menu
        /// "Move down" button is cliced.
        /// </summary>
        private void StampRowMenuControlMoveDown(object sender, EventArgs e)
        {
            // When the active row is already last, the handler returns before HideMenu, so the
            // menu stays open and the row stays selected.
            var newIndex = stampLinesPanel.Controls.GetChildIndex(_activeStampRow) + 1;
            if (newIndex >= stampLinesPanel.Controls.GetLength())
            {
                return;
            }
            stampLinesPanel.Controls.SetChildIndex(_activeStampRow, newIndex);
            HideMenu();
        }

        /// <summary>
        /// The related event, fired on menu
        /// "Move up" button is cliced.
        /// </summary>
        private void StampRowMenuControlMoveUp(object sender, EventArgs e)
        {
            // At index 0 the new index would be -1, so nothing moves and the menu stays open.
            var newIndex = stampLinesPanel.Controls.GetChildIndex(_activeStampRow) - 1;
            if (newIndex < 0)
            {
                return;
            }
            stampLinesPanel.Controls.SetChildIndex(_activeStampRow, newIndex);
            HideMenu();
        }

        /// <summary>
        /// Releases all resources used by this <see cref="VisualStampDesigner"/>.
        /// </summary>
        /// <param name="disposing"><b>True</b> to release both managed and unmanaged resources;
        ///<b>False</b> to release only unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        /// <summary>
        /// The row the menu acts on; ShowMenu sets it and HideMenu resets it to null.
        /// </summary>
        VisualStampRowBase _activeStampRow;

        /// <summary>
        /// Property definitions for the current group, sorted by PropDefComparer and exposed
        /// through PropertyDefinitions.
        /// </summary>
        PropertyDefinition[] _propertyDefinitions;

        #region Designer generated code

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

        private SimplePropertyGrid propertyGrid;

        /// <summary>
        /// Lays out rows top-down in child index order, so reordering children reorders the stamp
        /// rows.
        /// </summary>
        private FlowLayoutPanel stampLinesPanel;
        
        /// <summary>
        /// Sits in the same container as the rows and is brought to the front whenever it is shown,
        /// so it draws above them.
        /// </summary>
        private StampRowMenuControl stampRowMenuControl;

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.stampRowMenuControl = new Torvivia.WindowsClient.StampRowMenuControl(this.components);
            this.stampLinesPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.propertyGrid = new LanbeVo.SimplePropertyGrid();
            var containerPanel = new ContainerPanel();
            var dummyPanel = new Panel();
            containerPanel.SuspendLayout();
            this.stampLinesPanel.SuspendLayout();
            this.SuspendLayout();

            //
            // containerPanel
            //
            containerPanel.Controls.Add(this.stampRowMenuControl);
            containerPanel.Controls.Add(this.stampLinesPanel);
            containerPanel.Location = new System.Drawing.Point(0, 76);
            containerPanel.Name = "containerPanel";
            containerPanel.Size = new System.Drawing.Size(400, 324);
            containerPanel.TabIndex = 1;
            containerPanel.Click += VisualStampDesignerLeave;
            //
            // stampRowMenuControl
            //
            this.stampRowMenuControl.AutoSize = true;
            this.stampRowMenuControl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.stampRowMenuControl.BackColor = System.Drawing.Color.Gray;
            this.stampRowMenuControl.Location = new System.Drawing.Point(0, 3);
            this.stampRowMenuControl.Margin = new System.Windows.Forms.Padding(0);
            this.stampRowMenuControl.Name = "stampRowMenuControl";
            this.stampRowMenuControl.Size = new System.Drawing.Size(141, 29);
            this.stampRowMenuControl.TabIndex = 1;
            this.stampRowMenuControl.Visible = false;
            this.stampRowMenuControl.AppendSingle += StampRowMenuControlAppendSingle;
            this.stampRowMenuControl.AppendDouble += StampRowMenuControlAppendDouble;
            this.stampRowMenuControl.Remove += StampRowMenuControlRemove;
            this.stampRowMenuControl.MoveDown += StampRowMenuControlMoveDown;
            this.stampRowMenuControl.MoveUp += StampRowMenuControlMoveUp;
            //
            // stampLinesPanel
            //
            this.stampLinesPanel.AutoSize = true;
            this.stampLinesPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.stampLinesPanel.Controls.Add(dummyPanel);
            this.stampLinesPanel.FlowDirection = FlowDirection.TopDown;
            this.stampLinesPanel.Location = new System.Drawing.Point(0, 0);
            this.stampLinesPanel.Margin = new System.Windows.Forms.Padding(0);
            this.stampLinesPanel.Name = "stampLinesPanel";
            this.stampLinesPanel.Size = new System.Drawing.Size(400, 1);
            this.stampLinesPanel.TabIndex = 0;
            this.stampLinesPanel.Click += VisualStampDesignerLeave;
            //
            // dummyPanel
            //
            dummyPanel.Location = new System.Drawing.Point(0, 0);
            dummyPanel.Margin = new System.Windows.Forms.Padding(0);
            dummyPanel.Name = "dummyPanel";
            dummyPanel.Size = new System.Drawing.Size(400, 1);
            dummyPanel.TabIndex = 1;
            dummyPanel.Click += VisualStampDesignerLeave;
            //
            // propertyGrid
            //
            this.propertyGrid.Dock = System.Windows.Forms.DockStyle.Top;
            this.propertyGrid.Name = "propertyGrid";
            this.propertyGrid.Size = new System.Drawing.Size(400, 76);
            this.propertyGrid.TabIndex = 0;
            this.propertyGrid.Enter += VisualStampDesignerLeave;
            //
            // VisualStampDesigner
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(containerPanel);
            this.Controls.Add(this.propertyGrid);
            this.Name = "VisualStampDesigner";
            this.Size = new System.Drawing.Size(400, 400);
            this.SizeChanged += new System.EventHandler(this.VisualStampDesignerSizeChanged);
            this.Click += VisualStampDesignerLeave;
            this.Leave += new System.EventHandler(this.VisualStampDesignerLeave);
            containerPanel.ResumeLayout(false);
            containerPanel.PerformLayout();
            this.stampLinesPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
