/// <summary>
/// Supplies its result asynchronously as a task.
/// </summary>
internal interface ITaskSource<TResult>
{
    System.Threading.Tasks.Task<TResult> GetResultAsync();
}
