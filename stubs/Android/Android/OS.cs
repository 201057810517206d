// Stand-in for the Android host: the OS types the app uses (Bundle, Build, the main Looper).
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading;

namespace Android.OS
{
    public enum BuildVersionCodes
    {
        Lollipop = 21,
        O = 26,
        S = 31,
        Tiramisu = 33,
    }

    public static class Build
    {
        public static class VERSION
        {
            /// <summary>The stand-in device runs Android 13.</summary>
            public static BuildVersionCodes SdkInt => BuildVersionCodes.Tiramisu;
        }
    }

    public class Bundle
    {
        readonly Dictionary<string, object> _values = new Dictionary<string, object>();

        public bool ContainsKey(string key) => _values.ContainsKey(key);

        public object Get(string key) => _values.TryGetValue(key, out var value) ? value : null;

        public string GetString(string key) => Get(key) as string;

        public void PutString(string key, string value) => _values[key] = value;

        public ICollection<string> KeySet() => _values.Keys;
    }

    /// <summary>
    /// The app's main (UI) thread: one thread that runs the posted work in order, with a
    /// SynchronizationContext so awaits made on it resume on it.
    /// </summary>
    public sealed class Looper
    {
        static readonly Lazy<Looper> _main = new Lazy<Looper>(() => new Looper());
        readonly BlockingCollection<Action> _queue = new BlockingCollection<Action>();
        readonly Thread _thread;
        int _busy;

        public static Looper MainLooper => _main.Value;

        Looper()
        {
            // On Android the main thread is the process's own first thread; here it is a separate
            // background thread, created on first use.
            _thread = new Thread(Loop) { IsBackground = true, Name = "main" };
            _thread.Start();
        }

        public bool IsCurrentThread => Thread.CurrentThread == _thread;

        /// <summary>True while work is queued or running.</summary>
        public bool IsBusy => _queue.Count > 0 || Volatile.Read(ref _busy) > 0;

        public void Post(Action action) => _queue.Add(action);

        /// <summary>Runs the function on the main thread and waits for its result.</summary>
        public T Invoke<T>(Func<T> func)
        {
            if (IsCurrentThread) return func();
            var done = new ManualResetEventSlim();
            T result = default(T);
            Exception error = null;
            Post(() =>
            {
                try { result = func(); }
                catch (Exception ex) { error = ex; }
                finally { done.Set(); }
            });
            done.Wait();
            if (error != null) throw new InvalidOperationException("Main thread work failed", error);
            return result;
        }

        public void Invoke(Action action) => Invoke<object>(() => { action(); return null; });

        void Loop()
        {
            SynchronizationContext.SetSynchronizationContext(new LooperSynchronizationContext(this));
            foreach (var action in _queue.GetConsumingEnumerable())
            {
                Interlocked.Increment(ref _busy);
                // An exception thrown by posted work is only written to stderr and the loop goes
                // on, whereas on Android an uncaught exception on the main thread ends the
                // process.
                try { action(); }
                catch (Exception ex) { Console.Error.WriteLine("main thread: " + ex); }
                finally { Interlocked.Decrement(ref _busy); }
            }
        }

        class LooperSynchronizationContext : SynchronizationContext
        {
            readonly Looper _looper;

            public LooperSynchronizationContext(Looper looper) { _looper = looper; }

            public override void Post(SendOrPostCallback d, object state) => _looper.Post(() => d(state));

            public override void Send(SendOrPostCallback d, object state) => _looper.Invoke(() => d(state));

            public override SynchronizationContext CreateCopy() => this;
        }
    }
}
