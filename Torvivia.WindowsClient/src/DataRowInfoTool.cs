/*
 * Creates a small orange badge label showing a count, capped at "99+", whose width depends on the
 * number of characters.
 */
using ZALVITRO.FormsUtilities.Controls;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace Torvivia.WindowsClient
{
    internal static class DataRowInfoTool
    {
        internal static Control GetInfoControl(int count)
        {
            // Counts of 100 or more show as "99+". For example, 7 shows "7" and 250 shows "99+".
            var countAsString = count < 100 ? count.ToString(CultureInfo.InvariantCulture) : "99+";

            Size size;
            // One character gives a width of 14, two give 20, and three or more give 28. For
            // example, 42 is 20 wide and "99+" is 28 wide.
            switch (countAsString.Length) {
                case 1:
                    size = new Size(14, 16);
                    break;
                case 2:
                    size = new Size(20, 16);
                    break;
                default:
                    size = new Size(28, 16);
                    break;
            }

            var infoLabel = new LabelBase {
                                              Text = countAsString,
                                              BackColor = Color.Orange,
                                              ForeColor = Color.White,
                                              TextAlign = ContentAlignment.MiddleRight,
                                              Size = size,
                                              Padding = new Padding(0, 0, 0, 2)
                                          };

            return infoLabel;
        }
    }
}
