using System.Windows.Forms;

namespace LanbeVo
{
	/// <summary>
	/// Lies behind the title bar and content of a TorviviaForm; its colour is the form's border.
	/// </summary>
	public class BackgroundPanel : Panel
	{
	}
}
