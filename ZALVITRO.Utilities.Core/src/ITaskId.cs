namespace ZALVITRO.Utilities
{
	/// <summary>
	/// Identifies a task of the TaskManager: tasks with equal ids stand for one task.
	/// </summary>
	public interface ITaskId
	{
	}
}
