/*
 * Contract for a runnable unit that exposes an ITaskId and a Run method returning bool.
 */
namespace ZALVITRO.Utilities
{
	public interface ITask
	{
		ITaskId Id { get; }
		
		bool Run();
	}
}
