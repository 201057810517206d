// Stand-in for the push service (Firebase messaging and Play-services tasks): the token task
// completes with this install's token, kept in its data folder; a new token is handed to the app's
// messaging service, and a run builds the RemoteMessage a push delivers.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Android.App;
using Android.OS;

namespace Android.Gms.Tasks
{
    public interface IOnCompleteListener
    {
        void OnComplete(Task task);
    }

    public class Task
    {
        public Task(object result) { Result = result; }

        public object Result { get; }

        /// <summary>The listener is called on the main thread once the task is complete.</summary>
        public Task AddOnCompleteListener(IOnCompleteListener listener)
        {
            Looper.MainLooper.Post(() => listener.OnComplete(this));
            return this;
        }
    }
}

namespace Firebase.Messaging
{
    public class FirebaseMessaging
    {
        public static FirebaseMessaging Instance { get; } = new FirebaseMessaging();

        /// <summary>The registration token of this app install, made on first use and kept in its
        /// data folder. A new one is handed to the app's messaging service on the main thread.</summary>
        public Android.Gms.Tasks.Task GetToken()
        {
            var path = Path.Combine(Application.DataDirectory, "fcm_token");
            if (!File.Exists(path))
            {
                var token = Guid.NewGuid().ToString("N");
                Directory.CreateDirectory(Application.DataDirectory);
                File.WriteAllText(path, token);
                Looper.MainLooper.Post(() => AppService().OnNewToken(token));
            }
            return new Android.Gms.Tasks.Task(File.ReadAllText(path));
        }

        /// <summary>The app's messaging service: the one whose intent filter takes the push
        /// service's messaging event.</summary>
        public static FirebaseMessagingService AppService()
        {
            var type = AppDomain.CurrentDomain.GetAssemblies().Where(a => !a.IsDynamic).SelectMany(Types)
                .Single(t => typeof(FirebaseMessagingService).IsAssignableFrom(t)
                    && t.GetCustomAttributes<IntentFilterAttribute>().Any(f => f.Actions.Contains("com.google.firebase.MESSAGING_EVENT")));
            return (FirebaseMessagingService)Activator.CreateInstance(type);
        }

        static IEnumerable<Type> Types(Assembly assembly)
        {
            try { return assembly.GetTypes(); }
            catch (ReflectionTypeLoadException e) { return e.Types.Where(t => t != null); }
        }
    }

    public class FirebaseMessagingService : Android.App.Service
    {
        public virtual void OnNewToken(string token)
        {
        }

        public virtual void OnMessageReceived(RemoteMessage message)
        {
        }
    }

    public class RemoteMessage
    {
        readonly Notification _notification;

        public RemoteMessage(string title, string body, IDictionary<string, string> data)
        {
            _notification = title == null && body == null ? null : new Notification(title, body);
            Data = data ?? new Dictionary<string, string>();
        }

        public IDictionary<string, string> Data { get; }

        public Notification GetNotification() => _notification;

        public class Notification
        {
            public Notification(string title, string body)
            {
                Title = title;
                Body = body;
            }

            public string Title { get; }
            public string Body { get; }
        }
    }
}
