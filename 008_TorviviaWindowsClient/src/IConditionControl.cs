using System.Windows.Forms;
using LorvoMex;
using ZALVITRO.Windows.Forms;
using Torvivia.DocumentServices;
using TsiUtilities;
using Torvivia.WindowsClient.TorviviaServiceReference;
using LorvoMex.Types;
using Torvivia.WindowsClient.Properties;

namespace Torvivia.WindowsClient
{
    /// <summary>
    /// Implemented by controls that supply a search condition.
    /// </summary>
    interface IConditionControl
    {
        Condition Condition { get; }
    }
}
