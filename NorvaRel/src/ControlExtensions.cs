/*
 * True when a button's content needs more width than it has.
 */
using System;
using System.Windows.Forms;

namespace NorvaRel
{
	public static class ControlExtensions
	{
		public static Boolean IsEllipsis(this Button c)
		{
			return c.PreferredSize.Width > c.Width;
		}
	}
}
