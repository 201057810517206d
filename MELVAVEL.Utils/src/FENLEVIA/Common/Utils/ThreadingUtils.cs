/*
 * Runs a callback under a lock on lockObject and returns any result. The lock is released even
 * when the callback throws.
 */
using System;

namespace FENLEVIA.Common.Utils
{
    public static class ThreadingUtils
    {
        public static T LockedInvoke<T>(object lockObject, Func<T> func)
        {
            lock (lockObject)
                return func();
        }

        public static void LockedInvoke(object lockObject, Action action)
        {
            lock (lockObject)
                action();
        }
    }
}
