// Stand-in for the Android host: activities, services, notifications, and the host's own
// part (Instrumentation), which starts activities on the main thread as the system does.
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using Android.Content;
using Android.Content.PM;
using Android.OS;

namespace Android.App
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ActivityAttribute : Attribute
    {
        public string Label { get; set; }
        public string Icon { get; set; }
        public string Theme { get; set; }
        public bool MainLauncher { get; set; }
        public ConfigChanges ConfigurationChanges { get; set; }
        public ScreenOrientation ScreenOrientation { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ServiceAttribute : Attribute
    {
        public string Name { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class IntentFilterAttribute : Attribute
    {
        public IntentFilterAttribute(string[] actions) { Actions = actions; }

        public string[] Actions { get; }
    }

    /// <summary>The application process: its context, data folder and granted permissions.</summary>
    public static class Application
    {
        public static Context Context { get; } = new Context();

        /// <summary>The app's private data folder (shared preferences live under it).</summary>
        public static string DataDirectory { get; set; } = Environment.GetEnvironmentVariable("ANDROID_DATA_DIR") ?? Path.Combine(Path.GetTempPath(), "drycleanapp-data");

        public static HashSet<string> GrantedPermissions { get; } = new HashSet<string>();
    }

    public class Activity : Context
    {
        public Intent Intent { get; set; }

        protected virtual void OnCreate(Bundle savedInstanceState)
        {
        }

        public virtual void OnRequestPermissionsResult(int requestCode, string[] permissions, Permission[] grantResults)
        {
        }

        /// <summary>Shows the system prompt, which the person grants; the answer comes back later on the main thread.</summary>
        public void RequestPermissions(string[] permissions, int requestCode)
        {
            Looper.MainLooper.Post(() =>
            {
                var results = new Permission[permissions.Length];
                for (int i = 0; i < permissions.Length; i++)
                {
                    Application.GrantedPermissions.Add(permissions[i]);
                    results[i] = CheckSelfPermission(permissions[i]);
                }
                OnRequestPermissionsResult(requestCode, permissions, results);
            });
        }

        internal void PerformCreate(Bundle savedInstanceState) => OnCreate(savedInstanceState);
    }

    public class Service : Context
    {
    }

    /// <summary>The host's part: starts activities and runs work on the main thread.</summary>
    public class Instrumentation
    {
        public Activity StartActivitySync(Intent intent)
        {
            return Looper.MainLooper.Invoke(() =>
            {
                var activity = (Activity)Activator.CreateInstance(intent.ComponentType);
                activity.Intent = intent;
                activity.PerformCreate(null);
                return activity;
            });
        }

        public void RunOnMainSync(Action action) => Looper.MainLooper.Invoke(action);

        /// <summary>Waits until the main thread has had nothing to do for a short while.</summary>
        public void WaitForIdleSync()
        {
            int idle = 0;
            while (idle < 5)
            {
                Thread.Sleep(20);
                idle = Looper.MainLooper.IsBusy || Android.Webkit.WebView.Loading > 0 ? 0 : idle + 1;
            }
        }
    }

    public enum NotificationImportance
    {
        Default = 3,
    }

    public enum NotificationVisibility
    {
        Public = 1,
    }

    public enum NotificationPriority
    {
        Default = 0,
    }

    [Flags]
    public enum PendingIntentFlags
    {
        Immutable = 0x4000000,
        UpdateCurrent = 0x8000000,
        OneShot = 0x40000000,
    }

    public class NotificationChannel
    {
        public NotificationChannel(string id, string name, NotificationImportance importance)
        {
            Id = id;
            Name = name;
            Importance = importance;
        }

        public string Id { get; }
        public string Name { get; }
        public NotificationImportance Importance { get; }
        public NotificationVisibility LockscreenVisibility { get; set; }
    }

    public class Notification
    {
        public string ChannelId { get; set; }
        public int SmallIcon { get; set; }
        public int Color { get; set; }
        public int Visibility { get; set; }
        public int Priority { get; set; }
        public string Title { get; set; }
        public string Text { get; set; }
        public bool AutoCancel { get; set; }
        public PendingIntent ContentIntent { get; set; }
    }

    /// <summary>The system's notification manager: it keeps the channels and what is posted.</summary>
    public class NotificationManager
    {
        public static NotificationManager Instance { get; } = new NotificationManager();

        public Dictionary<string, NotificationChannel> Channels { get; } = new Dictionary<string, NotificationChannel>();

        public Dictionary<int, Notification> Posted { get; } = new Dictionary<int, Notification>();

        public void CreateNotificationChannel(NotificationChannel channel)
        {
            lock (this) Channels[channel.Id] = channel;
        }

        public void Notify(int id, Notification notification)
        {
            lock (this)
            {
                if (!Channels.ContainsKey(notification.ChannelId ?? string.Empty)) return; // no channel, not shown
                Posted[id] = notification;
            }
        }

        /// <summary>The person taps a posted notification: its intent is sent.</summary>
        public Activity Tap(int id)
        {
            Notification notification;
            lock (this)
            {
                notification = Posted[id];
                if (notification.AutoCancel) Posted.Remove(id);
            }
            return notification.ContentIntent?.Send();
        }
    }

    /// <summary>
    /// As on Android, a pending intent is kept by the system: asking again with the same request
    /// code and activity gives the one kept, with its first extras unless UpdateCurrent is set;
    /// a OneShot one is dropped once sent.
    /// </summary>
    public class PendingIntent
    {
        static readonly Dictionary<(int, Type), PendingIntent> Kept = new Dictionary<(int, Type), PendingIntent>();

        readonly (int, Type) _key;

        PendingIntent((int, Type) key, Intent intent, PendingIntentFlags flags)
        {
            _key = key;
            Intent = intent;
            Flags = flags;
        }

        public Intent Intent { get; private set; }

        public PendingIntentFlags Flags { get; }

        public static PendingIntent GetActivity(Context context, int requestCode, Intent intent, PendingIntentFlags flags)
        {
            var key = (requestCode, intent.ComponentType);
            lock (Kept)
            {
                if (!Kept.TryGetValue(key, out var kept)) return Kept[key] = new PendingIntent(key, intent, flags);
                if (flags.HasFlag(PendingIntentFlags.UpdateCurrent)) kept.Intent = intent;
                return kept;
            }
        }

        public Activity Send()
        {
            if (Flags.HasFlag(PendingIntentFlags.OneShot))
                lock (Kept) Kept.Remove(_key);
            return new Instrumentation().StartActivitySync(Intent);
        }
    }
}
