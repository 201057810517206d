using System;
using FENLEVIA.Common.Logs;

namespace FENLEVIA.Common.Utils
{
    /// <summary>
    /// Invokes a handler that may be absent or may fail without interrupting the caller. An action
    /// may be absent too, but its exception reaches the caller.
    /// </summary>
    public static class DelegateUtils
    {
        public static void SafeInvoke(EventHandler handler, object sender, EventArgs args)
        {
            SafeInvoke(() => handler?.Invoke(sender, args));
        }

        public static void SafeInvoke<T>(EventHandler<T> handler, object sender, T args)
        {
            SafeInvoke(() => handler?.Invoke(sender, args));
        }

        public static void SafeInvoke(DebugEventHandler handler, object sender, DebugEventArgs args)
        {
            SafeInvoke(() => handler?.Invoke(sender, args));
        }

        public static void SafeInvoke<T>(Action<T> action, T argument)
        {
            action?.Invoke(argument);
        }

        private static void SafeInvoke(Action action)
        {
            try
            {
                action();
            }
            catch
            {
            }
        }
    }
}
