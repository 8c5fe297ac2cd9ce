/*
 * Producer whose CreateAsync yields one T through a Task that callers await.
 */
using System.Threading.Tasks;

internal interface IAsyncProducer<T> {
    Task<T> CreateAsync();
}
