/*
 * Declares an interface whose implementers expose a single read-only Condition value.
 */
using System.Windows.Forms;
using LorvoMex;
using Torvivia.WindowsClient.TorviviaServiceReference;
using Torvivia.WindowsClient.Properties;

namespace Torvivia.WindowsClient
{
    interface IConditionControl
    {
        Condition Condition { get; }
    }
}
