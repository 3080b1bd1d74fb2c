using System.Drawing;
using System.Windows.Forms;
using NorvaRel;

namespace Torvivia.WindowsClient
{
    /// <summary>
    /// Base row of the stamp action designer; highlights while selected and turns named field
    /// placeholders into id form, like <see cref="VisualStampRowBase"/> does for stamp rows.
    /// </summary>
    public class VisualActionRowBase : UserControl
    {
        #region members

        private readonly StampActionDesigner _stampDesigner;
        private readonly Color _inactiveBackColor = Color.WhiteSmoke;
        private readonly Color _activeBackColor = Color.SlateGray;

        #endregion members

        #region constructors

        protected VisualActionRowBase(StampActionDesigner stampDesigner)
        {
            _stampDesigner = stampDesigner;
            BackColor = _inactiveBackColor;
        }

        #endregion constructors

        #region protected methods

        /// <summary>
        /// Inverse of VisualStampRowBase.ReplaceIdMakros for the designer's fields; text without '#' is returned untouched.
        /// </summary>
        protected string ReplaceNamedMakros(string text)
        {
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
        /// Selecting also opens the designer menu just below the row, so the row must already have
        /// a Parent.
        /// </summary>
        internal protected bool Selected
        {
            set
            {
                if (value)
                {
                    BackColor = _activeBackColor;
                    _stampDesigner.ShowMenu(this, Parent.PointToScreen(new Point(Left, Bottom)));
                }
                else
                {
                    BackColor = _inactiveBackColor;
                }
            }
        }

        #endregion internal properties
    }
}
