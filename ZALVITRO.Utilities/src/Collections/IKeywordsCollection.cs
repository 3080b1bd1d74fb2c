/*
 * Contract for a collection that reports its count and returns its keywords as a string array.
 */
namespace ZALVITRO.Utilities.Collections {
	public interface IKeywordsCollection {
		string[] ToArray();
		int Count { get; }
	}
}
