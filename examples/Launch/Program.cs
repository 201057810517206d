// Does the Android host's part: builds the launch intent from the command line (none, or the
// extras a notification carries: key_flag=0 key_uidlav=... key_title=... key_body=...), starts
// MainActivity and prints what the app shows. DRYCLEANAPP_SERVICE_URL, when set, is the app's
// SERVICE_URL setting (the address of its web service).
using System;
using Android.App;
using Android.Content;
using DryCleanApp.Droid;
using Xamarin.Forms.Platform.Android;

var intent = new Intent(Application.Context, typeof(MainActivity));
foreach (var arg in args)
{
    var pair = arg.Split('=', 2);
    intent.PutExtra(pair[0], pair.Length > 1 ? pair[1] : string.Empty);
}

var serviceUrl = Environment.GetEnvironmentVariable("DRYCLEANAPP_SERVICE_URL");
if (!string.IsNullOrEmpty(serviceUrl)) new PreferencesService().SaveString("SERVICE_URL", serviceUrl);

var host = new Instrumentation();
host.StartActivitySync(intent);
host.WaitForIdleSync();
host.RunOnMainSync(() => Console.Write(HostPlatform.Current?.Describe() ?? "(no app loaded)\n"));
