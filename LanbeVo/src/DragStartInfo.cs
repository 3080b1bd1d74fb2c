using System;
using System.Drawing;

namespace LanbeVo
{
	/// <summary>
	/// Remembers where a mouse press started, to tell a drag from a click.
	/// </summary>
	public sealed class DragStartInfo
	{
		public readonly Point StartLocation;

		public bool DragStarted { get; private set; }

		public DragStartInfo(Point startLocation)
		{
			StartLocation = startLocation;
		}

		/// <summary>
		/// True only for the move that first takes the pointer more than threshold pixels away
		/// from the start on either axis; later moves return false.
		/// </summary>
		public bool StartDrag(Point location, int threshold)
		{
			if (DragStarted)
				return false;
			DragStarted = Math.Abs(location.X - StartLocation.X) > threshold || Math.Abs(location.Y - StartLocation.Y) > threshold;
			return DragStarted;
		}
	}
}
