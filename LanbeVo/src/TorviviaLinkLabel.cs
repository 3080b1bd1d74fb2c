using System.Windows.Forms;

namespace LanbeVo
{
	/// <summary>
	/// The link label the client's forms use.
	/// </summary>
	public class TorviviaLinkLabel : LinkLabel
	{
	}
}
