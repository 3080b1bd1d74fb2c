using System.ComponentModel;
using System.Windows.Forms;
using ZALVITRO.FormsUtilities.Controls;

namespace LanbeVo
{
	/// <summary>
	/// The client's dialog button: image before text, and by default without the heavy frame that
	/// marks the form's default button.
	/// </summary>
	public class TorviviaButton : FlatButton
	{
		public TorviviaButton()
		{
			TextImageRelation = TextImageRelation.ImageBeforeText;
		}

		[DefaultValue(true)]
		[Category("Appearance")]
		public bool DisableNotifyDefault { get; set; } = true;

		public override void NotifyDefault(bool value)
		{
			base.NotifyDefault(value && !DisableNotifyDefault);
		}
	}
}
