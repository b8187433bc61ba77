using System.Collections.Generic;
using System.Threading.Tasks;
using WatchSector.Models;

namespace WatchSector.Services
{
    /// <summary>
    /// Keeps the items in memory for as long as the app runs.
    /// </summary>
    public class MockDataStore : IDataStore<Item>
    {
        readonly List<Item> items = new List<Item>();

        public IReadOnlyList<Item> Items => items;

        public Task<bool> AddItemAsync(Item item)
        {
            items.Add(item);
            return Task.FromResult(true);
        }
    }
}
