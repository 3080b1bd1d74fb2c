using System.Drawing;
using System.Windows.Forms;
using ZALVITRO.FormsUtilities.Controls;

namespace LanbeVo
{
	/// <summary>
	/// Flat button without border or background of its own, for icons drawn over other content.
	/// </summary>
	public class TransparentButton : FlatButton
	{
		public TransparentButton()
		{
			FlatStyle = FlatStyle.Flat;
			FlatAppearance.BorderSize = 0;
			FlatAppearance.MouseDownBackColor = Color.Transparent;
			FlatAppearance.MouseOverBackColor = Color.Transparent;
			BackColor = Color.Transparent;
		}
	}
}
