using System.Windows.Forms;

namespace LanbeVo
{
	/// <summary>
	/// Holds a form's own content, inside the border and below the title bar; dialogs recognize it
	/// by type when a press lands on it.
	/// </summary>
	public class ControlsPanel : Panel
	{
	}
}
