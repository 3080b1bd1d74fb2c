using ZALVITRO.FormsUtilities.Controls;

namespace LanbeVo
{
	/// <summary>
	/// The label the client uses for headlines and texts set at run time.
	/// </summary>
	public class FlexLabel : LabelBase
	{
	}
}
