using System;

namespace LanbeVo
{
	/// <summary>
	/// Identifies a row across reloads; rows are matched by Equals, never by reference.
	/// </summary>
	public interface IRowId : IEquatable<IRowId>
	{
	}
}
