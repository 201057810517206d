// Does the Android host's part: builds the launch intent from the command line (none, or the
// extras a notification carries: key_flag=0 key_uidlav=... key_title=... key_body=...), starts
// MainActivity and prints what the app shows. DRYCLEANAPP_SERVICE_URL, when set, is the app's
// SERVICE_URL setting (the address of its web service).
// "push title=... body=... key_flag=... key_uidlav=..." does the push service's part for one
// message to the app in the foreground: it prints the notification the app posts, taps it and
// prints what the app shows then.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Android.App;
using Android.Content;
using DryCleanApp.Droid;
using Firebase.Messaging;
using Xamarin.Forms.Platform.Android;

var push = args.FirstOrDefault() == "push";
var intent = new Intent(Application.Context, typeof(MainActivity));
var data = new Dictionary<string, string>();
foreach (var arg in args.Skip(push ? 1 : 0))
{
    var pair = arg.Split('=', 2);
    data[pair[0]] = pair.Length > 1 ? pair[1] : string.Empty;
    if (!push) intent.PutExtra(pair[0], data[pair[0]]);
}

var serviceUrl = Environment.GetEnvironmentVariable("DRYCLEANAPP_SERVICE_URL");
if (!string.IsNullOrEmpty(serviceUrl)) new PreferencesService().SaveString("SERVICE_URL", serviceUrl);

var host = new Instrumentation();
host.StartActivitySync(intent);
host.WaitForIdleSync();
if (push)
{
    data.Remove("title", out var title);
    data.Remove("body", out var body);
    FirebaseMessaging.AppService().OnMessageReceived(new RemoteMessage(title, body, data));
    foreach (var id in NotificationManager.Instance.Posted.Keys.ToList())
    {
        var notification = NotificationManager.Instance.Posted[id];
        Console.WriteLine($"[notification] {notification.Title}: {notification.Text}");
        NotificationManager.Instance.Tap(id);
        host.WaitForIdleSync();
    }
}
host.RunOnMainSync(() => Console.Write(HostPlatform.Current?.Describe() ?? "(no app loaded)\n"));

// As on a device, the process goes on until the app's background work (such as sending the push
// token to the laundries) is done.
ThreadPool.GetMaxThreads(out var workers, out _);
for (var free = 0; free < workers || ThreadPool.PendingWorkItemCount > 0; Thread.Sleep(50))
    ThreadPool.GetAvailableThreads(out free, out _);
