// Stand-in for the push service (Firebase messaging and Play-services tasks): the token task
// completes with this device's token, and a run builds the RemoteMessage a push delivers.
using System;
using System.Collections.Generic;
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

        /// <summary>The registration token of this app install, made on first use.</summary>
        public string Token { get; } = Guid.NewGuid().ToString("N");

        public Android.Gms.Tasks.Task GetToken() => new Android.Gms.Tasks.Task(Token);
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
