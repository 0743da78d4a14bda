// The phone's main thread: one loop that runs posted work, awaited continuations and the
// person's typed commands in turn.
using System;
using System.Collections.Concurrent;
using System.Threading;

namespace IxlaNix.Host
{
    static class MainLoop
    {
        private static readonly BlockingCollection<Action> _queue = new BlockingCollection<Action>();
        private static Thread _thread;
        private static bool _quit;

        public static bool IsMainThread => Thread.CurrentThread == _thread;

        public static void Post(Action action) => _queue.Add(action);

        public static void Quit() => Post(() => _quit = true);

        /// <summary>
        /// Runs work until Quit; afterEach follows every piece of work, and idle is called once
        /// the queue has been quiet for a moment.
        /// </summary>
        public static void Run(Action afterEach, Action idle)
        {
            _thread = Thread.CurrentThread;
            SynchronizationContext.SetSynchronizationContext(new Context());
            while (!_quit)
            {
                if (!_queue.TryTake(out var action, 300))
                {
                    idle();
                    action = _queue.Take();
                }
                try
                {
                    action();
                }
                catch (Exception ex)
                {
                    Console.WriteLine("[app exception: {0}]", ex.Message);
                }
                afterEach();
            }
        }

        class Context : SynchronizationContext
        {
            public override void Post(SendOrPostCallback d, object state) => MainLoop.Post(() => d(state));

            public override void Send(SendOrPostCallback d, object state)
            {
                if (IsMainThread) d(state);
                else
                {
                    using (var done = new ManualResetEventSlim())
                    {
                        MainLoop.Post(() => { try { d(state); } finally { done.Set(); } });
                        done.Wait();
                    }
                }
            }

            public override SynchronizationContext CreateCopy() => this;
        }
    }
}
