using System.Windows.Forms;

namespace LanbeVo
{
	/// <summary>
	/// Panel that disposes a control removed from it, so a cleared panel frees the views it showed.
	/// </summary>
	public class ChildDisposingPanel : Panel
	{
		protected override void OnControlRemoved(ControlEventArgs e)
		{
			base.OnControlRemoved(e);
			e.Control.Dispose();
		}
	}
}
