using System.Drawing;
using System.Windows.Forms;

namespace Torvivia.WindowsClient
{
    /// <summary>
    /// Scrolling panel filling the rest of its parent, holding a designer's rows together with the
    /// floating row menu. It keeps its scroll position when a row takes the focus, so the menu
    /// opened beside the row stays where it was placed.
    /// </summary>
    public class ContainerPanel : Panel
    {
        public ContainerPanel()
        {
            Dock = DockStyle.Fill;
            AutoScroll = true;
        }

        protected override Point ScrollToControl(Control activeControl)
        {
            return DisplayRectangle.Location;
        }
    }
}
