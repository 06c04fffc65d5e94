// Stand-in for Android's main Looper: one UI queue that RunOnUiThread, Handler posts, Java threads and async continuations land on.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;

namespace Android.App
{
    public sealed class UiLoop : SynchronizationContext
    {
        readonly object gate = new object();
        readonly List<(long due, long seq, Action run)> queue = new List<(long, long, Action)>();
        long now, seq;
        int pending, workers;

        // Threads the app starts (and pool work) carry this loop in their execution context: the loop waits while one runs.
        static readonly AsyncLocal<UiLoop> flow = new AsyncLocal<UiLoop>(a =>
        {
            if (!a.ThreadContextChanged) return;
            if (a.PreviousValue == null && a.CurrentValue != null && !a.CurrentValue.OnUiThread) Interlocked.Increment(ref a.CurrentValue.workers);
            if (a.PreviousValue != null && a.CurrentValue == null && !a.PreviousValue.OnUiThread) a.PreviousValue.OperationCompleted(ref a.PreviousValue.workers);
        });
        public Thread Thread { get; private set; }

        public UiLoop() { Thread = Thread.CurrentThread; }

        public void Attach() { Thread = Thread.CurrentThread; SetSynchronizationContext(this); flow.Value = this; }

        public bool OnUiThread => Thread.CurrentThread == Thread;

        public void Enqueue(Action run, long delayMillis = 0)
        {
            lock (gate) { queue.Add((now + Math.Max(0, delayMillis), seq++, run)); Monitor.PulseAll(gate); }
        }

        public override void Post(SendOrPostCallback d, object state) { Enqueue(() => d(state)); }

        public override void Send(SendOrPostCallback d, object state)
        {
            if (OnUiThread) { d(state); return; }
            var done = new ManualResetEventSlim();
            Enqueue(() => { try { d(state); } finally { done.Set(); } });
            done.Wait();
        }

        public override SynchronizationContext CreateCopy() { return this; }
        public override void OperationStarted() { Interlocked.Increment(ref pending); }
        public override void OperationCompleted() { OperationCompleted(ref pending); }
        void OperationCompleted(ref int count) { Interlocked.Decrement(ref count); lock (gate) Monitor.PulseAll(gate); }

        // The loop's clock moves only when the host says time has passed (one step per command), so delayed
        // posts run in the same order whatever the speed of the machine or of the typing.
        public void Advance(long millis) { lock (gate) now += millis; }

        // Runs every due item; waits while async work started on the loop is still running (up to the limit).
        public void RunUntilIdle(int waitLimitMillis = 15000)
        {
            var limit = Stopwatch.StartNew();
            var idle = Stopwatch.StartNew();  // a thread just started may not carry the context yet: give it a moment
            while (true)
            {
                Action next = null;
                lock (gate)
                {
                    int best = -1;
                    for (int i = 0; i < queue.Count; i++)
                        if (queue[i].due <= now && (best < 0 || queue[i].seq < queue[best].seq)) best = i;
                    if (best >= 0) { next = queue[best].run; queue.RemoveAt(best); }
                    else if ((Volatile.Read(ref pending) > 0 || Volatile.Read(ref workers) > 0 || idle.ElapsedMilliseconds < 20) && limit.ElapsedMilliseconds < waitLimitMillis) { Monitor.Wait(gate, 2); continue; }
                    else return;
                }
                next();
                idle.Restart();
            }
        }
    }
}
