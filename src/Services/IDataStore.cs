/*
 * Adds one item asynchronously; the task's bool reports the outcome.
 */
using System.Threading.Tasks;

namespace WatchSector.Services
{
    public interface IDataStore<T>
    {
        Task<bool> AddItemAsync(T item);
    }
}
