// Runs the app as the Android host and a person do: a fresh install (data folder) per run, the
// stand-in server reached through the web view's host rules and the SERVICE_URL setting, and
// helpers for what a person does on screen.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using Android.App;
using Android.Content;
using Android.OS;
using DryCleanApp.Droid;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Xunit;

namespace DryCleanApp.Tests
{
    [CollectionDefinition("App", DisableParallelization = true)]
    public class AppCollection
    {
    }

    public sealed class AppRun : IDisposable
    {
        readonly Instrumentation _host = new Instrumentation();

        /// <summary>A new install; the tutorial is already dismissed unless firstStart.</summary>
        public AppRun(bool firstStart = false)
        {
            Android.App.Application.DataDirectory = Path.Combine(Path.GetTempPath(), "drycleanapp-test-" + Guid.NewGuid().ToString("N"));
            Android.App.Application.GrantedPermissions.Clear();
            Android.Webkit.WebView.HostResolverRules = "MAP laundry-portal.example 127.0.0.1:" + StandIns.Server.Port;
            HostPlatform.AnswerAlert = alert => true;
            lock (HostPlatform.Alerts) HostPlatform.Alerts.Clear();
            lock (Xamarin.Essentials.Browser.Opened) Xamarin.Essentials.Browser.Opened.Clear();
            NotificationManager.Instance.Posted.Clear();
            Main(() => Xamarin.Forms.Forms.Init(Android.App.Application.Context, null));
            Preferences.SaveString("SERVICE_URL", StandIns.Server.ServiceUri.ToString());
            Preferences.SaveBool("ViewTutorial", !firstStart);
        }

        public PreferencesService Preferences { get; } = new PreferencesService();

        public HostPlatform Platform => HostPlatform.Current;

        /// <summary>Starts MainActivity with these launch extras (key, value, key, value...).</summary>
        public Activity Launch(params string[] extras)
        {
            var intent = new Intent(Android.App.Application.Context, typeof(MainActivity));
            for (int i = 0; i + 1 < extras.Length; i += 2)
                intent.PutExtra(extras[i], extras[i + 1]);
            var activity = _host.StartActivitySync(intent);
            Idle();
            return activity;
        }

        public void Idle() => _host.WaitForIdleSync();

        public T Main<T>(Func<T> func) => Looper.MainLooper.Invoke(func);

        public void Main(Action action) => Looper.MainLooper.Invoke(action);

        /// <summary>Waits (up to 15 s) until the condition, checked on the main thread, holds.</summary>
        public void WaitFor(Func<bool> condition, string what)
        {
            var until = DateTime.UtcNow.AddSeconds(15);
            while (!Main(() => Holds(condition)))
            {
                if (DateTime.UtcNow > until) throw new TimeoutException("Waited for " + what + "; the screen shows:\n" + Screen);
                Thread.Sleep(50);
            }
            Idle();
        }

        /// <summary>A condition on a screen still changing may not be checkable yet: it doesn't hold.</summary>
        static bool Holds(Func<bool> condition)
        {
            try { return condition(); }
            catch (InvalidOperationException) { return false; }
        }

        public string Screen => Main(() => Platform.Describe());

        /// <summary>The innermost page on screen.</summary>
        public Page Top => Main(() => Platform.ShownPages.Last());

        public List<T> Find<T>(Func<T, bool> match = null) where T : Element
        {
            return Main(() => Platform.ShownPages.Where(p => !(p is NavigationPage || p is FlyoutPage))
                .SelectMany(p => HostPlatform.Elements(p)).OfType<T>().Where(e => match == null || match(e)).ToList());
        }

        /// <summary>The flyout's menu.</summary>
        public ListView Menu => Find<ListView>(list => list.Parent is MainPageFlyout).Single();

        /// <summary>Taps a menu entry, as a person does in the flyout.</summary>
        public void Pick(string title)
        {
            var menu = Menu;
            Main(() => menu.NotifyRowTapped(menu.ItemsSource.Cast<MainPageFlyoutMenuItem>().ToList().FindIndex(item => item.Title == title), null));
            Idle();
        }

        /// <summary>Taps a button, or a view through its tap gesture.</summary>
        public void Tap(Element element)
        {
            Main(() =>
            {
                if (element is IButtonController button) button.SendClicked();
                else ((View)element).GestureRecognizers.OfType<TapGestureRecognizer>().Single().SendTapped((View)element);
            });
            Idle();
        }

        /// <summary>Swipes a tile open and taps its action: the right items (swiped from the right) or the left ones.</summary>
        public void Swipe(SwipeView swipe, bool rightItems)
        {
            Main(() => (rightItems ? swipe.RightItems : swipe.LeftItems).OfType<SwipeItemView>().Single(item => item.IsVisible).OnInvoked());
            Idle();
        }

        public void Dispose()
        {
            Idle();
            Thread.Sleep(100);
            Idle();
            try { Directory.Delete(Android.App.Application.DataDirectory, true); }
            catch (IOException) { }
        }
    }
}
