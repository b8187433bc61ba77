// Stand-in for the phone's main thread: a queue of work that runs on whichever thread pumps it,
// as a platform's UI loop runs what the app posts to it.
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Threading;

namespace WatchSector.Stubs
{
    public sealed class MainThread : SynchronizationContext
    {
        readonly BlockingCollection<Action> queue = new BlockingCollection<Action>();

        public override void Post(SendOrPostCallback callback, object state) => queue.Add(() => callback(state));

        public override void Send(SendOrPostCallback callback, object state) => callback(state);

        /// <summary>
        /// Runs the posted work until done() holds; false when it doesn't within the timeout.
        /// </summary>
        public bool RunUntil(Func<bool> done, int timeoutMilliseconds = 10000)
        {
            var clock = Stopwatch.StartNew();
            while (!done())
            {
                if (clock.ElapsedMilliseconds > timeoutMilliseconds)
                    return false;
                if (queue.TryTake(out Action work, 10))
                    work();
            }
            return true;
        }
    }
}
