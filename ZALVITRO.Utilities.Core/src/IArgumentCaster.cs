/*
 * Contract for casting to a chosen subtype of TIn.
 */
using JetBrains.ReSharper.Annotations;

namespace ZALVITRO.Utilities
{
	public interface IArgumentCaster<in TIn>
	{
		[PublicAPI]
		TOut To<TOut>() where TOut : TIn;
	}
}
