/*
 * Handles Firebase Cloud Messaging callbacks. A new token is saved in preferences under FCM_TOKEN
 * and sent in the background for the laundries list. An incoming message becomes a local
 * notification, and tapping it opens MainActivity with the message's data as intent extras, which
 * MainActivity reads when it starts. Exceptions in both callbacks are caught and dropped.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.OS;
using AndroidX.Core.App;
using Firebase.Messaging;

namespace DryCleanApp.Droid
{
	[Service(Name = "com.cyvonor.drycleanapp.DryCleanAppMessagingService")]
	[IntentFilter(new[] { "com.google.firebase.MESSAGING_EVENT" })]
	public class DryCleanAppMessagingService : FirebaseMessagingService
	{
		public override void OnNewToken(string token)
		{
			try
			{
				PreferencesService prefSvc = new PreferencesService();
				prefSvc.SaveStringArray("FCM_TOKEN", token);

				// The send runs on a thread-pool task, so the callback returns without waiting for
				// it.
				Task.Run(() =>
				{
					LaundriesUtils.SendNotificationToken(LaundriesUtils.GetLaundriesList(), token, true);
				});
			}
			catch { }
		}

		public override void OnMessageReceived(RemoteMessage message)
		{
			try
			{
				SendNotification(message.GetNotification().Title, message.GetNotification().Body, message.Data);
			}
			catch { }
		}

		private void SendNotification(string title, string body, IDictionary<string, string> data)
		{
			var intent = new Intent(this, typeof(MainActivity));
			// ClearTop: if MainActivity is already in the task, the activities above it are closed
			// instead of stacking a new copy on top.
			intent.AddFlags(ActivityFlags.ClearTop);
			// Each data entry becomes a string extra under its own key. This is how key_flag,
			// key_uidlav, key_title and key_body reach MainActivity.OnCreate.
			data.Keys.ToList().ForEach(key =>
			{
				intent.PutExtra(key, data[key]);
			});

			// From API 31 a PendingIntent needs an explicit mutability flag, so Immutable is used
			// there and OneShot below; UpdateCurrent gives a pending intent still held from an
			// earlier message this message's extras.
			var pendingIntent = PendingIntent.GetActivity(this, MainActivity.NOTIFICATION_ID, intent, (global::Android.OS.Build.VERSION.SdkInt >= BuildVersionCodes.S ? PendingIntentFlags.Immutable : PendingIntentFlags.OneShot) | PendingIntentFlags.UpdateCurrent);

			// The channel ID must match the channel MainActivity creates. On Android 8 and later,
			// a notification posted to a channel that does not exist is not shown.
			var notificationBuilder = new NotificationCompat.Builder(this, MainActivity.CHANNEL_ID);
			// From Lollipop on, the coloured small icon and public lock-screen visibility are
			// used. Older versions get a different icon and an explicit default priority instead.
			if (global::Android.OS.Build.VERSION.SdkInt >= BuildVersionCodes.Lollipop)
			{
				notificationBuilder.SetSmallIcon(Resource.Drawable.siglaspiagg);
				notificationBuilder.SetColor(Int32.Parse("FF00AFEC", System.Globalization.NumberStyles.HexNumber));
				notificationBuilder.SetVisibility((int)NotificationVisibility.Public);
			}
			else
			{
				notificationBuilder.SetSmallIcon(Resource.Drawable.ic_stat_ios);
				notificationBuilder.SetPriority((int)NotificationPriority.Default);
			}

			notificationBuilder.SetContentTitle(title);
			notificationBuilder.SetContentText(body);
			notificationBuilder.SetAutoCancel(true);
			notificationBuilder.SetContentIntent(pendingIntent);

			var notificationManager = NotificationManagerCompat.From(this);
			// Every message reuses the same NOTIFICATION_ID, so a new notification replaces the
			// previous one instead of adding another.
			notificationManager.Notify(MainActivity.NOTIFICATION_ID, notificationBuilder.Build());
		}
	}
}
