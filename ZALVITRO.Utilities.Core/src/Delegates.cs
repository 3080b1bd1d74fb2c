/*
 * Delegate shapes for a wait with a millisecond timeout that returns bool, and a cancellation
 * check.
 */
namespace ZALVITRO.Utilities
{
	public delegate bool WaitOneDelegate(int millisecondsTimeout);

	public delegate bool IsCancellationRequestedDelegate();
}
