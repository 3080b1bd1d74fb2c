/*
 * Shows one object's properties in a bare PropertyGrid, with no toolbar, help pane or command
 * links, inside a two-pixel padded control. The grid sits in a panel that fills the control.
 * Appearance properties set on the control are copied to the panel and grid. Other members pass
 * straight through to the grid.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using JetBrains.Annotations;

namespace LanbeVo {
    public sealed class SimplePropertyGrid : UserControl {
        private readonly Panel _panel;

        private readonly PropertyGrid _propertyGrid;

        private IContainer components;

        public SimplePropertyGrid() {
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Name = "SimplePropertyGrid";
            Padding = new Padding(2);
            Size = new Size(300, 80);
            // The panel is docked to fill, so its bounds follow the control's client area inside
            // the padding.
            _panel = new Panel {
                Dock = DockStyle.Fill,
                Location = new Point(0, 2),
                Name = "_panel",
                Size = new Size(300, 76),
                TabIndex = 0,
            };
            // The grid starts at x = -21 and is 322 wide against a 300-wide panel, so its leftmost
            // 21 pixels fall outside the panel and are clipped. Anchoring on all four sides keeps
            // these offsets as the panel resizes.
            _propertyGrid = new PropertyGrid {
                Anchor =
                    AnchorStyles.Top
                    | AnchorStyles.Bottom
                    | AnchorStyles.Left
                    | AnchorStyles.Right,
                CommandsVisibleIfAvailable = false,
                HelpVisible = false,
                LineColor = Color.White,
                Location = new Point(-21, -1),
                Name = "_propertyGrid",
                PropertySort = PropertySort.NoSort,
                Size = new Size(322, 78),
                TabIndex = 0,
                ToolbarVisible = false
            };
            _panel.Controls.Add(_propertyGrid);
            Controls.Add(_panel);
        }

        public override Color BackColor {
            get { return base.BackColor; }
            set {
                // The chained assignment gives the grid the value first, then the panel, then the
                // control itself, so all three always match.
                base.BackColor = _panel.BackColor = _propertyGrid.BackColor = value;
            }
        }

        public override Cursor Cursor {
            get { return base.Cursor; }
            set {
                base.Cursor = _panel.Cursor = _propertyGrid.Cursor = value;
            }
        }

        public override Font Font {
            get { return base.Font; }
            set {
                base.Font = _panel.Font = _propertyGrid.Font = value;
            }
        }

        /// <summary>
        /// LineColor, Padding and SelectedObject are hidden from the designer and never serialized,
        /// so they take effect only when set in code.
        /// </summary>
        [PublicAPI]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public Color LineColor {
            get { return _propertyGrid.LineColor; }
            set { _propertyGrid.LineColor = value; }
        }

        [PublicAPI]
        [DefaultValue(typeof(Point), "0, 0")]
        public new Point Location {
            get { return base.Location; }
            set { base.Location = value; }
        }

        [PublicAPI]
        [DefaultValue(typeof(Padding), "2, 2, 2, 2")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public new Padding Padding {
            get { return base.Padding; }
            set { base.Padding = value; }
        }

        [PublicAPI]
        [DefaultValue(PropertySort.NoSort)]
        [Category("Appearance")]
        public PropertySort PropertySort {
            get { return _propertyGrid.PropertySort; }
            set { _propertyGrid.PropertySort = value; }
        }

        public override RightToLeft RightToLeft {
            get { return base.RightToLeft; }
            set {
                base.RightToLeft = _panel.RightToLeft = _propertyGrid.RightToLeft = value;
            }
        }

        [PublicAPI]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public object SelectedObject {
            get { return _propertyGrid.SelectedObject; }
            // Assigning an object makes the grid list that object's properties.
            set { _propertyGrid.SelectedObject = value; }
        }

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The base call also disposes child controls, which covers the panel and grid.
            base.Dispose(disposing);
        }

        #region Designer functions

        private void InitializeComponent() {
        }

        #endregion
    }
}
