// Stand-in for Microsoft.WindowsAPICodePack's taskbar manager, which can't be had here: only the members the
// client calls. There is no Windows taskbar here: the overlay icon is kept as state and shown nowhere.
using System.Drawing;

namespace Microsoft.WindowsAPICodePack.Taskbar
{
	public class TaskbarManager
	{
		private TaskbarManager()
		{
		}

		/// <summary>The stand-in keeps the taskbar state on every platform.</summary>
		public static bool IsPlatformSupported => true;

		public static TaskbarManager Instance { get; } = new TaskbarManager();

		/// <summary>The overlay icon of the taskbar button; null when cleared.</summary>
		public Icon OverlayIcon { get; private set; }

		public string OverlayAccessibilityText { get; private set; }

		public void SetOverlayIcon(Icon icon, string accessibilityText)
		{
			OverlayIcon = icon;
			OverlayAccessibilityText = accessibilityText;
		}
	}
}
