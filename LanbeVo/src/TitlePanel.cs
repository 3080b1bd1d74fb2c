using System.Windows.Forms;

namespace LanbeVo
{
	/// <summary>
	/// The title bar of a TorviviaForm: icon, title and window buttons in one row; the form
	/// recognizes it by type when a press lands on it.
	/// </summary>
	public class TitlePanel : TableLayoutPanel
	{
	}
}
