/*
 * Starts the Forms app on Android. It creates the notification channel and asks for notification
 * permission, initialises ZXing, FFImageLoading, Xamarin.Essentials and Forms, and requests the
 * FCM token. It then builds App from the extras that a notification tap carries. Those extras pick
 * one of three start modes, and any exception falls back to an App with all-empty arguments.
 * Permission results are passed on to ZXing and Essentials, and Resources fixes the font scale at
 * 1.
 */
using System;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using AndroidX.AppCompat.App;
using FFImageLoading;
using FFImageLoading.Forms.Platform;
using Firebase.Messaging;
using Xamarin.Essentials;
using ZXing.Net.Mobile.Forms.Android;
using FENLEVIA.Common.Utils;
using Application = Xamarin.Forms.Application;

namespace DryCleanApp.Droid
{
	[Activity(Label = "Dry Clean App", Icon = "@mipmap/ic_launcher", Theme = "@style/MainTheme", MainLauncher = true, ConfigurationChanges = ConfigChanges.ScreenSize | ConfigChanges.Orientation | ConfigChanges.UiMode | ConfigChanges.ScreenLayout | ConfigChanges.SmallestScreenSize, ScreenOrientation = ScreenOrientation.Portrait)]
	public class MainActivity : Xamarin.Forms.Platform.Android.FormsAppCompatActivity
	{
		/// <summary>
		/// Shared with DryCleanAppMessagingService. It posts to this channel and uses
		/// NOTIFICATION_ID both as the notification ID and as the pending intent's request code.
		/// </summary>
		internal static readonly string CHANNEL_ID = "drycleanapp_channel";
		internal static readonly int NOTIFICATION_ID = 100;

		/// <summary>
		/// Receives the token request's result. Reading task.Result throws if the request failed,
		/// and the catch absorbs that.
		/// </summary>
		class ListenerActivity : AppCompatActivity, Android.Gms.Tasks.IOnCompleteListener
		{
			public void OnComplete(Android.Gms.Tasks.Task task)
			{
				try
				{
					var token = (string)task.Result;
				}
				catch (Exception)
				{
				}
			}
		}

		protected override void OnCreate(Bundle savedInstanceState)
		{
			// These are set before base.OnCreate so the Forms activity already has them when it
			// sets up its tab bar and toolbar.
			TabLayoutResource = Resource.Layout.Tabbar;
			ToolbarResource = Resource.Layout.Toolbar;

			base.OnCreate(savedInstanceState);
			try
			{
				CreateNotificationChannel();
				global::ZXing.Net.Mobile.Forms.Android.Platform.Init();
				CachedImageRenderer.Init(true);
				Xamarin.Essentials.Platform.Init(this, savedInstanceState);
				// Forms.Init has to run before LoadApplication below can build App.
				global::Xamarin.Forms.Forms.Init(this, savedInstanceState);

				// New tokens also arrive through DryCleanAppMessagingService.OnNewToken, which
				// stores and sends them.
				FirebaseMessaging.Instance.GetToken().AddOnCompleteListener(new ListenerActivity());
			}
			catch { }

			try
			{
				var extras = Intent.Extras;
				// Flag "0" opens App with just the laundry ID, or an empty ID when key_uidlav is
				// absent, and start mode "0".
				if (extras != null && extras.ContainsKey("key_flag") && (string)extras.Get("key_flag") == "0")
				{
					string uidlav = extras.ContainsKey("key_uidlav") ? (string)extras.Get("key_uidlav") : string.Empty;

					LoadApplication(new App(uidlav, string.Empty, string.Empty, "0"));
				}
				else if (extras != null && extras.ContainsKey("key_flag") && (string)extras.Get("key_flag") == ((int)ReadyType.Laundry).ToString())
				{
					// Get returns null when key_uidlav is missing. The check below turns that into
					// an empty string.
					string uidlav = (string)extras.Get("key_uidlav");
					string title = extras.ContainsKey("key_title") ? (string)extras.Get("key_title") : string.Empty;
					string body = extras.ContainsKey("key_body") ? (string)extras.Get("key_body") : string.Empty;

					// With flag "1" and any of the three values missing, the app starts as for flag "0":
					// it opens the laundry, if there is one.
					if (StringUtils.IsNullOrEmpty(uidlav) || StringUtils.IsNullOrEmpty(title) || StringUtils.IsNullOrEmpty(body)) LoadApplication(new App(uidlav ?? string.Empty, string.Empty, string.Empty, "0"));
					else LoadApplication(new App(uidlav, title, body, ((int)ReadyType.Laundry).ToString()));
				}
				else
				{
					// No extras, no key_flag, or an unrecognised flag: App starts with no laundry,
					// title, body or mode.
					LoadApplication(new App(string.Empty, string.Empty, string.Empty, string.Empty));
				}
			}
			catch
			{
				// Any exception while reading the extras or loading App still starts the app, with
				// empty arguments.
				LoadApplication(new App(string.Empty, string.Empty, string.Empty, string.Empty));
			}
		}

		/// <summary>
		/// Both libraries get the result before base, so a camera request from ZXing or an
		/// Essentials permission request can finish.
		/// </summary>
		public override void OnRequestPermissionsResult(int requestCode, string[] permissions, [GeneratedEnum] Permission[] grantResults)
		{
			global::ZXing.Net.Mobile.Android.PermissionsHandler.OnRequestPermissionsResult(requestCode, permissions, grantResults);
			global::Xamarin.Essentials.Platform.OnRequestPermissionsResult(requestCode, permissions, grantResults);

			base.OnRequestPermissionsResult(requestCode, permissions, grantResults);
		}

		public override global::Android.Content.Res.Resources Resources
		{
			get
			{
				// The system font scale is overridden with 1. For example, at a user setting of
				// 1.3, sp-sized text would be 30% larger. Forcing 1 keeps it at the designed size.
				// Each access builds a new configuration context.
				var configuration = base.Resources.Configuration;
				if (configuration == null)
					configuration = new global::Android.Content.Res.Configuration();
				configuration.FontScale = 1f;
				return CreateConfigurationContext(configuration).Resources;
			}
		}

		private void CreateNotificationChannel()
		{
			try
			{
				// From Android 13, POST_NOTIFICATIONS is a runtime permission. The result for
				// request code 0 comes back through OnRequestPermissionsResult.
				if (global::Android.OS.Build.VERSION.SdkInt >= BuildVersionCodes.Tiramisu)
				{
					if (CheckSelfPermission("android.permission.POST_NOTIFICATIONS") != Permission.Granted)
					{
						RequestPermissions(new string[] { "android.permission.POST_NOTIFICATIONS" }, 0);
					}
				}

				// Channels exist from Android 8. Running this on every start is harmless, because
				// creating a channel ID that already exists keeps the existing channel.
				if (global::Android.OS.Build.VERSION.SdkInt >= BuildVersionCodes.O)
				{
					var channel = new NotificationChannel(CHANNEL_ID, "FCM DryCleanApp", NotificationImportance.Default);
					channel.LockscreenVisibility = NotificationVisibility.Public;

					var notificationManager = (NotificationManager)GetSystemService(NotificationService);
					notificationManager.CreateNotificationChannel(channel);
				}
			}
			catch { }
		}
	}
}
