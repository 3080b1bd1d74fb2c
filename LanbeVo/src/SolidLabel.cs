using ZALVITRO.FormsUtilities.Controls;

namespace LanbeVo
{
	/// <summary>
	/// The label the client's forms and items use for fixed texts.
	/// </summary>
	public class SolidLabel : LabelBase
	{
	}
}
