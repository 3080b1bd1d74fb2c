using System;
using JetBrains.ReSharper.Annotations;

namespace ZALVITRO.Utilities {
	/// <summary>
	/// Type of brackets. UI code approach
	/// </summary>
	public enum BracketType {
		/// <summary>
		/// (
		/// </summary>
		Parenthesis,
		/// <summary>
		/// [
		/// </summary>
		Brackets,
		/// <summary>
		/// {
		/// </summary>
		Braces,
		/// <summary>
		/// &lt;
		/// </summary>
		AngleBrackets
	}
}
