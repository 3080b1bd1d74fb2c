/*
 * Tracks one count per kind and shows their sum as a taskbar overlay icon. Set replaces one kind's
 * count under a lock and redraws the icon, so concurrent calls cannot interleave the sum.
 */
using System;
using System.Collections.Generic;
using Torvivia.ClientExceptions;
using ZALVITRO.Utilities;
using Microsoft.WindowsAPICodePack.Taskbar;
using System.Linq;

namespace Torvivia.WindowsClient
{
	public class TaskbarIconHandler
	{
		public enum Type
		{
			Task,
			Message
		}

		private readonly Dictionary<Type, int> _typeCount = new Dictionary<Type, int>();
		private readonly object _lock = new object();

		public void Set(Type type, int count)
		{
			lock (_lock)
			{
				_typeCount[type] = count;
				UpdateTaskBarIcon(_typeCount.Sum(x => x.Value).LimitTo(100));
			}
		}

		/// <summary>
		/// Updates the icon on the task bar with a new number
		/// </summary>
		/// <param name="i">The number to apply, between 0 and 100.</param>
		private static void UpdateTaskBarIcon(int i)
		{
			if (!TaskbarManager.IsPlatformSupported || !Program.ExecutionMode || !Program.MainForm.IsRunning || !Program.MainForm.Visible)
				return;
			// For example, Task 3 plus Message 4 gives 7, which selects TaskIcons[6]. A sum of 0
			// passes null, which clears the overlay.
			var icon = i > 0 ? TorviviaIcons.TaskIcons[i - 1] : null;

			try
			{
				TaskbarManager.Instance.SetOverlayIcon(icon, String.Empty);
			}
			catch (Exception ex)
			{
				TorviviaClientException.Log(ex);
			}
		}
	}
}
