// Stand-in for AndroidX (AppCompat and the notification compat helpers) of the Android host.
using Android.App;
using Android.Content;

namespace AndroidX.AppCompat.App
{
    public class AppCompatActivity : Activity
    {
    }
}

namespace AndroidX.Core.App
{
    public static class NotificationCompat
    {
        public class Builder
        {
            readonly Notification _notification;

            public Builder(Context context, string channelId)
            {
                _notification = new Notification { ChannelId = channelId };
            }

            public Builder SetSmallIcon(int icon) { _notification.SmallIcon = icon; return this; }
            public Builder SetColor(int argb) { _notification.Color = argb; return this; }
            public Builder SetVisibility(int visibility) { _notification.Visibility = visibility; return this; }
            public Builder SetPriority(int priority) { _notification.Priority = priority; return this; }
            public Builder SetContentTitle(string title) { _notification.Title = title; return this; }
            public Builder SetContentText(string text) { _notification.Text = text; return this; }
            public Builder SetAutoCancel(bool autoCancel) { _notification.AutoCancel = autoCancel; return this; }
            public Builder SetContentIntent(PendingIntent intent) { _notification.ContentIntent = intent; return this; }

            /// <summary>
            /// This stub hands back the same object on every call, so later setter calls change
            /// notifications already built, unlike AndroidX, which builds a new one each time.
            /// </summary>
            public Notification Build() => _notification;
        }
    }

    public class NotificationManagerCompat
    {
        readonly NotificationManager _manager;

        NotificationManagerCompat(NotificationManager manager) { _manager = manager; }

        public static NotificationManagerCompat From(Context context)
        {
            return new NotificationManagerCompat((NotificationManager)context.GetSystemService(Context.NotificationService));
        }

        public void Notify(int id, Notification notification) => _manager.Notify(id, notification);
    }
}
