/*
 * Supplies a TResult asynchronously through a single method that returns a task.
 */
using System.Threading.Tasks;

internal interface IAsyncProvider<TResult>
{
    Task<TResult> GetAsync();
}
