/*
 * Options for character case conversion, null-or-empty string mapping, and truncation with or
 * without an ellipsis.
 */
namespace ZALVITRO.Utilities
{
	public enum CharacterConversion
	{
		None,
		
		ToLower,
		
		ToUpper,
	}

	public enum NullOrEmptyConversion
	{
		NoConversion,
		
		ToNull,
		
		ToEmpty,
	}

	public enum StringTruncationMode
	{
		Truncate,
		
		TruncateAndAddHorizontalEllipsis,
	}
}
