/*
 * Holds a shared Empty instance; the protected constructor limits creation to subclasses.
 */
using System.Windows.Forms;

namespace LanbeVo
{
	public class DataViewFormatProvider
	{
		protected DataViewFormatProvider()
		{
		}

		public static readonly DataViewFormatProvider Empty = new DataViewFormatProvider();
	}
}
