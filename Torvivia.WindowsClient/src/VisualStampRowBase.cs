/*
 * Base control for the rows of a visual stamp designer. The background colour follows the Selected
 * state, using separately settable active and inactive colours, and selecting a row asks the
 * designer to show its menu just below the row. The class also converts text between
 * property-definition id macros and their named strings. The static ReplaceIdMakros looks ids up
 * in the shared cache, while ReplaceNamedMakros turns names back into macros using the designer's
 * own property definitions. Derived rows hand over the designer through the protected constructor.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using NorvaRel;
using Torvivia.WindowsClient.TorviviaServiceReference;
using ZALVITRO.Utilities;
using JetBrains.ReSharper.Annotations;

namespace Torvivia.WindowsClient
{
    public class VisualStampRowBase : UserControl
    {
        #region members

        /// <summary>
        /// Set once by the derived row; used for menus and property definitions.
        /// </summary>
        private readonly VisualStampDesigner _stampDesigner;
        private bool _selected;
        private Color _inactiveBackColor = Color.WhiteSmoke;
        private Color _activeBackColor = Color.SlateGray;
        
        #endregion members

        #region constructors

        /// <summary>
        /// Starts every row in the inactive colour; the protected constructor chains here.
        /// </summary>
        private VisualStampRowBase()
        {
            base.BackColor = _inactiveBackColor;
        }

        protected VisualStampRowBase(VisualStampDesigner stampDesigner)
            : this()
        {
            _stampDesigner = stampDesigner;
        }

        #endregion constructors

        #region public methods

        /// <summary>
        /// Only PropDefId macros are replaced, and ids missing from the cache are skipped.
        /// Aggregate starts from the original text and applies one Replace per found definition.
        /// Text without macros is returned unchanged.
        /// </summary>
        public static string ReplaceIdMakros(string text)
        {
            var makros = TorviviaStringTool.SplitVisualStampRowMakros(text);
            if (!makros.IsNullOrEmpty())
            {
                return makros.Where(item => item.MakroType == VisualStampRowMakro.Type.PropDefId)
                    .Select(item => Cache.PropertyDefinitions.Get(item.Id))
                    .Where(pd => pd != null)
                    .Aggregate(text, (current, pd) => current.Replace(TorviviaStringTool.ToMakro(pd.Id), pd.ToNamedString().Value));
            }
            return text;
        }

        #endregion public methods

        #region protected methods

        protected string ReplaceNamedMakros(string text)
        {
            // Skipped for empty text or text with no '#'. Definitions are tried in list order, and
            // those whose named string is null are ignored.
            if (!string.IsNullOrEmpty(text) && text.IndexOf('#') >= 0)
                foreach (var pd in _stampDesigner.PropertyDefinitions)
                {
                    var named = pd.ToNamedString().Value;
                    if (named != null)
                        text = text.Replace(named, TorviviaStringTool.ToMakro(pd.Id));
                }
            return text;
        }

        #endregion protected methods

        #region internal properties

        /// <summary>
        /// Write-only. True applies the active colour and shows the designer menu at the row's
        /// bottom-left corner in screen coordinates, which needs a non-null Parent. False restores
        /// the inactive colour.
        /// </summary>
        internal protected bool Selected
        {
            set
            {
                _selected = value;
                if (value)
                {
                    base.BackColor = ActiveBackColor;
                    _stampDesigner.ShowMenu(this, Parent.PointToScreen(new Point(Left, Bottom)));
                }
                else
                {
                    base.BackColor = InactiveBackColor;
                }
            }
        }

        #endregion internal properties

        #region public properties

        /// <summary>
        /// Hidden from the designer and from serialization because Selected and the colour
        /// properties drive the value.
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override Color BackColor
        {
            get
            {
                return base.BackColor;
            }
            set
            {
                base.BackColor = value;
            }
        }

        [Category("Appearance")]
        [DefaultValue(typeof(Color), "WhiteSmoke")]
        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [PublicAPI]
        public Color InactiveBackColor
        {
            get { return _inactiveBackColor; }
            // Takes effect at once only while the row is unselected.
            set
            {
                _inactiveBackColor = value;
                if(!_selected)
                    base.BackColor = value;
            }
        }

        [Category("Appearance")]
        [DefaultValue(typeof(Color), "SlateGray")]
        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [PublicAPI]
        public Color ActiveBackColor
        {
            get { return _activeBackColor; }
            // Takes effect at once only while the row is selected.
            set
            {
                _activeBackColor = value;
                if (_selected)
                    base.BackColor = value;
            }
        }

        #endregion public properties
    }
}
