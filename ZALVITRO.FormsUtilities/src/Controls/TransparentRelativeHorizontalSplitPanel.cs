/*
 * Splits the client area into two side-by-side child panels that together span the full width and
 * height. The left panel gets a fraction of the width and the right panel the remainder, which is
 * then clamped by optional minimum and maximum widths. Every setter and each size change
 * recomputes both bounds through SetPanelBounds, so the layout is driven by that one method rather
 * than by framework scaling.
 */
using System;
using JetBrains.ReSharper.Annotations;
using System.ComponentModel;
using System.Windows.Forms;

namespace ZALVITRO.FormsUtilities.Controls
{
    // ReSharper disable once InconsistentNaming
    public class TransparentRelativeHorizontalSplitPanel : TransparentPanel
    {
        // ReSharper disable UnusedField.Local
        private const float LeftPanelRelWidthDefautValue = 0.5f;
        /// <summary>
        /// A maximum of zero means the right panel has no cap, and a minimum of zero means it has
        /// no floor.
        /// </summary>
        private const int RightPanelMaxWidthDefautValue = 0;
        private const int RightPanelMinWidthDefautValue = 0;
        // ReSharper restore UnusedField.Local

        readonly TransparentChildPanel _leftPanel;
        readonly TransparentChildPanel _rightPanel;
        private int _rightPanelMaxWidth;
        private int _rightPanelMinWidth;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        [PublicAPI]
        [Browsable(true)]
        public TransparentChildPanel LeftPanel
        {
            get { return _leftPanel; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        [Browsable(true)]
        [PublicAPI]
        public TransparentChildPanel RightPanel
        {
            get { return _rightPanel; }
        }

        public TransparentRelativeHorizontalSplitPanel()
        {
            _leftPanel = new TransparentChildPanel();
            Controls.Add(_leftPanel);
            _rightPanel = new TransparentChildPanel();
            Controls.Add(_rightPanel);
            SetPanelBounds();
        }

        /// <summary>
        /// Field initializers run before the constructor body, so the SetPanelBounds call in the
        /// constructor already sees 0.5 here, even though the field is declared below it.
        /// </summary>
        private float _leftPanelRelWidth = LeftPanelRelWidthDefautValue;
        [DefaultValue(LeftPanelRelWidthDefautValue)]
        [Category("Layout")]
        [RefreshProperties(RefreshProperties.Repaint)]
        [PublicAPI]
        public float LeftPanelRelWidth
        {
            get
            {
                return _leftPanelRelWidth;
            }
            set
            {
                // The value is a fraction of the client width, so only 0 to 1 inclusive is
                // allowed. A value of 0 gives the whole width to the right panel before the width
                // limits apply.
                if (value < 0 || value > 1)
                    throw new ArgumentOutOfRangeException("value", value, "0 <= value <= 1");
                _leftPanelRelWidth = value;

                SetPanelBounds();
            }
        }

        [Category("Layout")]
        [PublicAPI]
        [RefreshProperties(RefreshProperties.Repaint)]
        [DefaultValue(RightPanelMaxWidthDefautValue)]
        public int RightPanelMaxWidth
        {
            get { return _rightPanelMaxWidth; }
            set
            {
                if (value < 0)
                    throw new ArgumentOutOfRangeException("value", value, "value must not be negative");
                _rightPanelMaxWidth = value;
                SetPanelBounds();
            }
        }

        [RefreshProperties(RefreshProperties.Repaint)]
        [DefaultValue(RightPanelMinWidthDefautValue)]
        [PublicAPI]
        [Category("Layout")]
        public int RightPanelMinWidth
        {
            get { return _rightPanelMinWidth; }
            set
            {
                if (value < 0)
                    throw new ArgumentOutOfRangeException("value", value, "value must not be negative");
                _rightPanelMinWidth = value;
                SetPanelBounds();
            }
        }

        void SetPanelBounds()
        {
            var size = ClientSize;
            var height = size.Height;
            var width = size.Width;
            // Math.Round uses banker's rounding by default. A width of 301 at 0.5 gives 150.5,
            // which rounds to 150 and leaves 151 for the right panel.
            var leftWidth = (int)Math.Round(width * _leftPanelRelWidth);
            var rightWidth = width - leftWidth;
            if (rightWidth < _rightPanelMinWidth)
            {
                // Raising the right panel to its minimum is capped at the full width. With width
                // 100 and minimum 200, the right panel takes all 100 and the left gets 0.
                rightWidth = Math.Min(_rightPanelMinWidth, width);
            }
            // The maximum is applied after the minimum and wins over it. Width 300, ratio 0.5,
            // minimum 200 and maximum 120 end with right 120 and left 180.
            if (_rightPanelMaxWidth > 0 && rightWidth > _rightPanelMaxWidth)
                rightWidth = _rightPanelMaxWidth;
            leftWidth = width - rightWidth;
            _leftPanel.SetBounds(0, 0, leftWidth, height, BoundsSpecified.All);
            _rightPanel.SetBounds(leftWidth, 0, rightWidth, height, BoundsSpecified.All);
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            SetPanelBounds();
        }

        /// <summary>
        /// Returning false keeps framework scaling from resizing the two panels; their bounds are
        /// recomputed from ClientSize instead.
        /// </summary>
        protected override bool ScaleChildren { get { return false; } }
    }
}
