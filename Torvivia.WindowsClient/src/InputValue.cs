/*
 * Base for input values that expose a Control, a caption and a shared margin.
 */
using System.Windows.Forms;

namespace Torvivia.WindowsClient
{
    public abstract class InputValue
    {
        public abstract Control Control { get; }

        public string Caption { get; set; }
        protected Padding DefaultMargin = new Padding(0, 5, 0, 3);
    }
}
