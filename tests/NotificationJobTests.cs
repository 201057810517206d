// The notification jobs, each from the app's start with two laundries of the stand-in
// server: the push token, removing a laundry, the notifications list, push messages and the
// launches they make.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading.Tasks;
using Android.App;
using DryCleanApp.Droid;
using DryCleanApp.Service;
using Firebase.Messaging;
using LaundryServer;
using MELVAVEL.Utils;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Xunit;

namespace DryCleanApp.Tests
{
    /// <summary>
    /// Shares the "App" collection, so its app runs and the static NotificationManager and
    /// HostPlatform state never overlap with other tests.
    /// </summary>
    [Collection("App")]
    public class NotificationJobTests
    {
        // The laundries the other tests use least.
        const int A = 1, B = 2;

        static LaundryRecord Shop(int index) => StandIns.Server.Laundries[index];

        /// <summary>
        /// Reads MainActivity's private static NOTIFICATION_ID by reflection. It is the id pushes
        /// are posted under, and if the field is renamed GetField returns null and the tests throw.
        /// </summary>
        static int NotificationId => (int)typeof(MainActivity).GetField("NOTIFICATION_ID", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);

        /// <summary>A new install with laundries A and B registered, launched.</summary>
        static AppRun Start(string serviceUrl = null)
        {
            var run = new AppRun();
            // When set before launch, SERVICE_URL points the app at another service address; the
            // relay test uses it to put itself between the app and the server.
            if (serviceUrl != null) run.Preferences.SaveString("SERVICE_URL", serviceUrl);
            // A starts without a sent token, so the start must send the new token to A, and to B
            // again because the token is new.
            run.Main(() => LaundriesUtils.SaveLaundries(new[] { A, B }.Select(i => new Laundry
            {
                UID = Shop(i).Uid, Name = Shop(i).Name, HostWS = Shop(i).HostWS, Username = Shop(i).Username, Password = Shop(i).Password,
                TokenSent = i == B, // B had an earlier token
            }).ToList()));
            // The token is sent in the background after Launch, so callers wait for it with
            // NewToken.
            run.Launch();
            return run;
        }

        /// <summary>The push service gave the new install its token at the start; waits until it is sent to the laundries.</summary>
        static string NewToken(AppRun run)
        {
            // Polls until every saved laundry has TokenSent, then returns the token saved under
            // FCM_TOKEN.
            run.WaitFor(() => LaundriesUtils.GetLaundriesList().All(l => l.TokenSent), "the token sent to every laundry");
            return run.Preferences.LoadString("FCM_TOKEN");
        }

        /// <summary>Changes the registered laundries as the app would have saved them.</summary>
        static void Change(AppRun run, Action<Laundry> change)
        {
            // Loads the saved list, applies the change to every laundry and saves it back, all on
            // the main thread while the app runs.
            run.Main(() => LaundriesUtils.SaveLaundries(LaundriesUtils.GetLaundriesList().Select(l => { change(l); return l; }).ToList()));
        }

        /// <summary>The laundry's shop sends a notification to the device of this token.</summary>
        static NotificationResult Send(int shop, string token, string subject, NotificationFlag flag = NotificationFlag.Promotions)
        {
            return new Client(StandIns.Server.ServiceUri).SendNotification(new NotificationRequest
            {
                Endpoint = Shop(shop).HostWS, Username = Shop(shop).Username, Password = Shop(shop).Password, Token = token,
                LaundryID = Shop(shop).Uid, Subject = subject, Body = "Body of " + subject, Flag = flag,
            });
        }

        /// <summary>Opens the notifications list from the menu.</summary>
        static ListView OpenList(AppRun run)
        {
            run.Pick("Notifications");
            run.WaitFor(() => run.Top is NotificationsListPage, "the notifications list");
            // The list is looked up by its x:Name on the page now on top.
            return run.Main(() => run.Top.FindByName<ListView>("LswNotifications"));
        }

        /// <summary>The listed notifications of this test (the server is shared).</summary>
        static List<Notification> Mine(AppRun run, ListView list, string tag)
        {
            // ItemsSource is null until the page has loaded, which gives an empty list. Only
            // messages ending with the tag count, because other tests' notifications share the
            // server.
            return run.Main(() => (list.ItemsSource?.Cast<Notification>() ?? Enumerable.Empty<Notification>()).Where(n => n.Message.EndsWith(tag)).ToList());
        }

        [Fact]
        public void NewTokenIsSavedAndRegisteredWithEveryLaundry()
        {
            using var run = Start();
            var token = NewToken(run);

            Assert.Equal(FirebaseMessaging.Instance.GetToken().Result, token);
            // OK from both laundries shows the token was registered with each.
            Assert.Equal(NotificationResult.OK, Send(A, token, "token " + token));
            Assert.Equal(NotificationResult.OK, Send(B, token, "token " + token));
        }

        [Fact]
        public void ASendKeepsTheLaundriesChangedWhileItRan()
        {
            // The service answers the token's send only once the laundries have changed.
            var relay = new TcpListener(IPAddress.Loopback, 0);
            relay.Start();
            using (var run = Start($"https://127.0.0.1:{((IPEndPoint)relay.LocalEndpoint).Port}{LaundryServerHost.ServicePath}"))
            {
                // Pending turns true once the app's connection is waiting, which means the send
                // has started.
                run.WaitFor(() => relay.Pending(), "the send under way");
                // Changes every laundry's QrCode, the first of which is A.
                Change(run, l => l.QrCode = Shop(A).CustomerCode);
                // Adds laundry 0 while the send is still under way.
                run.Main(() => LaundriesUtils.SaveLaundries(LaundriesUtils.GetLaundriesList().Append(new Laundry { UID = Shop(0).Uid, Name = Shop(0).Name }).ToList()));
                using var app = relay.AcceptTcpClient();
                using var service = new TcpClient("127.0.0.1", StandIns.Server.Port);
                // Relays bytes both ways between the app and the real server; the task is
                // discarded and runs until either side closes.
                _ = Task.WhenAny(app.GetStream().CopyToAsync(service.GetStream()), service.GetStream().CopyToAsync(app.GetStream()));

                run.WaitFor(() => LaundriesUtils.GetLaundriesList()[0].TokenSent, "the send done");
                var laundries = run.Main(() => LaundriesUtils.GetLaundriesList());
                // The save after the send kept the QrCode change and the laundry added meanwhile
                // (index 2, still without a sent token), so the send did not write back the list
                // it had read before.
                Assert.Equal((Shop(A).CustomerCode, Shop(0).Uid, false), (laundries[0].QrCode, laundries[2].UID, laundries[2].TokenSent));
            }
            // Stopped after the run is disposed, so the app is done with the relay first.
            relay.Stop();
        }

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void RemovingALaundryAsksFirstThenUnregistersTheDeviceFromIt(bool yes)
        {
            using var run = Start();
            var token = NewToken(run);
            // Answers the removal question with yes or no.
            HostPlatform.AnswerAlert = alert => yes;

            run.Swipe(run.Find<SwipeView>(s => (s.BindingContext as Laundry)?.UID == Shop(B).Uid).Single(), true);
            // Waits until the swipe's handling has saved the laundries.
            run.WaitFor(() => LaundriesUtils.GetLaundriesList().Single(l => l.UID == Shop(B).Uid).TokenSent, "the laundries saved");

            Assert.Equal("Do you want to remove " + Shop(B).Name + "?", HostPlatform.Alerts.Single());
            Assert.Equal(yes, run.Main(() => LaundriesUtils.GetLaundriesList()).Single(l => l.UID == Shop(B).Uid).Deleted);
            Assert.Equal(!yes, run.Screen.Contains(Shop(B).Name));
            Assert.Contains(Shop(A).Name, run.Screen);
            // Only a confirmed removal unregisters the token from B, and the unregistered token is
            // then refused.
            Assert.Equal(yes ? NotificationResult.TokenNotValid : NotificationResult.OK, Send(B, token, "after removal " + token));
            // A is untouched either way.
            Assert.Equal(NotificationResult.OK, Send(A, token, "after removal " + token));
        }

        [Fact]
        public void NotificationsListShowsTheLaundriesNotificationsNewestFirstAndOpensOne()
        {
            using var run = Start();
            var token = NewToken(run);
            var tag = Guid.NewGuid().ToString("N");
            Assert.Equal(NotificationResult.OK, Send(A, token, "Sale " + tag));
            Assert.Equal(NotificationResult.OK, Send(B, token, "Ready " + tag, NotificationFlag.GarmentStatus));

            var list = OpenList(run);
            run.WaitFor(() => Mine(run, list, tag).Count == 2, "both notifications listed");
            var mine = Mine(run, list, tag);
            // Newest first, so B's notification, sent second, comes before A's.
            Assert.Equal(new[] { Shop(B).Name, Shop(A).Name }, mine.Select(n => n.LaundryName));
            // A GarmentStatus notification gets the fixed title "Your items are ready", while a
            // Promotions notification keeps its subject as the title.
            Assert.Equal(new[] { "Your items are ready", "Sale " + tag }, mine.Select(n => n.Title));
            Assert.False(run.Main(() => run.Top.FindByName<StackLayout>("emptyLayout").IsVisible));

            // The row index is taken in the whole ItemsSource, since other tests' notifications
            // are listed too, and mine[1] is A's.
            run.Main(() => list.NotifyRowTapped(list.ItemsSource.Cast<object>().ToList().IndexOf(mine[1]), null));
            run.WaitFor(() => run.Top is NotificationPage, "the notification's page");
            var screen = run.Screen;
            // The date is shown in the "g" format.
            foreach (var shown in new[] { Shop(A).Name, mine[1].Date.ToString("g"), "Sale " + tag, "Body of Sale " + tag })
                Assert.Contains(shown, screen);

            // The notifications write and read as XML.
            var xml = new System.Xml.Serialization.XmlSerializer(typeof(Notifications));
            var text = new System.IO.StringWriter();
            xml.Serialize(text, new Notifications { Notification = mine.ToArray() });
            var read = ((Notifications)xml.Deserialize(new System.IO.StringReader(text.ToString()))).Notification;
            // The XML round trip keeps the ID, laundry name, message and date.
            Assert.Equal(mine.Select(n => (n.ID, n.LaundryName, n.Message, n.Date)), read.Select(n => (n.ID, n.LaundryName, n.Message, n.Date)));
        }

        [Fact]
        public void SwipingANotificationCancelsItAndTheListReloadsWithoutIt()
        {
            using var run = Start();
            var token = NewToken(run);
            var tag = Guid.NewGuid().ToString("N");
            Assert.Equal(NotificationResult.OK, Send(A, token, "First " + tag));
            Assert.Equal(NotificationResult.OK, Send(B, token, "Second " + tag));
            var list = OpenList(run);
            run.WaitFor(() => Mine(run, list, tag).Count == 2, "both notifications listed");
            // The first of mine is the newest, B's.
            var cancelled = Mine(run, list, tag)[0];

            run.Swipe(run.Find<SwipeView>(s => s.BindingContext == cancelled).Single(), true);

            // Polls until the list has reloaded without the cancelled notification.
            run.WaitFor(() => Mine(run, list, tag).Count == 1, "the list without the cancelled notification");
            Assert.NotEqual(cancelled.ID, Mine(run, list, tag).Single().ID);
        }

        [Fact]
        public void NotificationsListShowsTheEmptyPictureWhenTheLaundriesHaveNone()
        {
            using var run = Start();
            var token = NewToken(run);
            Assert.Equal(NotificationResult.OK, Send(A, token, "of a removed laundry"));
            Assert.Equal(NotificationResult.OK, Send(B, token, "of a removed laundry"));
            // Both laundries removed: their notifications are not the device's any more.
            Change(run, l => l.Deleted = true);

            var list = OpenList(run);
            var empty = run.Main(() => run.Top.FindByName<StackLayout>("emptyLayout"));
            run.WaitFor(() => empty.IsVisible, "the empty picture");

            // A reload that finds notifications hides it again.
            Change(run, l => l.Deleted = l.UID != Shop(A).Uid);
            run.Pick("Tutorial");
            // Closing the tutorial shows the notifications list again and makes it reload, this
            // time with A's notification.
            run.Tap(run.Find<Button>(b => b.ImageSource is FileImageSource f && f.File == "ic_close").Single());
            run.WaitFor(() => !empty.IsVisible && Mine(run, list, "of a removed laundry").Count > 0, "the list without the empty picture");
        }

        /// <summary>
        /// The cases: flag 1 with title and body opens the notification's page, flag 0 opens the
        /// laundry's portal, a laundry that is not registered opens the list, and a missing body
        /// opens the portal.
        /// </summary>
        [Theory]
        [InlineData("1", B, "Ready", "Your shirts are ready", typeof(NotificationPage))]
        [InlineData("0", A, null, null, typeof(WebViewPage))] // A's password has a '+'
        [InlineData("1", 0, "Ready", "Your shirts are ready", typeof(NotificationsListPage))] // laundry 0 isn't registered
        [InlineData("1", B, "Ready", null, typeof(WebViewPage))] // a value missing: the laundry opens
        public void APushMessageIsPostedAndItsTapOpensWhatItsDataNames(string flag, int shop, string title, string body, Type opens)
        {
            // Clears the channels, so none made by an earlier test is present.
            NotificationManager.Instance.Channels.Clear();
            using var run = Start();
            var data = new Dictionary<string, string> { ["key_flag"] = flag, ["key_uidlav"] = Shop(shop).Uid };
            if (title != null) data["key_title"] = title;
            if (body != null) data["key_body"] = body;
            var service = new DryCleanAppMessagingService();
            // An earlier message comes first. The second is posted under the same id, so Posted
            // holds only the later one.
            service.OnMessageReceived(new RemoteMessage("Earlier", "An earlier message", new Dictionary<string, string> { ["key_flag"] = "0", ["key_uidlav"] = Shop(A).Uid }));
            service.OnMessageReceived(new RemoteMessage("Push title", "Push body", data));

            var posted = NotificationManager.Instance.Posted[NotificationId];
            // The colour literal is greater than int.MaxValue, so it needs an unchecked cast to
            // int.
            Assert.Equal(("drycleanapp_channel", "Push title", "Push body", Resource.Drawable.siglaspiagg, unchecked((int)0xFF00AFEC), true),
                (posted.ChannelId, posted.Title, posted.Text, posted.SmallIcon, posted.Color, posted.AutoCancel));
            var intent = posted.ContentIntent.Intent;
            Assert.Equal(typeof(MainActivity), intent.ComponentType);
            // The tap intent's extras are exactly the message data, compared after sorting both by
            // key.
            Assert.Equal(data.OrderBy(e => e.Key), intent.Extras.KeySet().OrderBy(k => k).Select(k => new KeyValuePair<string, string>(k, intent.Extras.GetString(k))));

            NotificationManager.Instance.Tap(NotificationId);
            // Idle lets the launch the tap started run on the main thread before the wait.
            run.Idle();
            run.WaitFor(() => run.Top.GetType() == opens, opens.Name);
            Assert.IsType(opens, run.Top);
            if (opens == typeof(WebViewPage)) // the portal took the login: the page saved the laundry's code
                run.WaitFor(() => LaundriesUtils.GetLaundriesList().Single(l => l.UID == Shop(shop).Uid).QrCode == Shop(shop).CustomerCode, "the laundry's page");
            if (opens == typeof(NotificationPage))
            {
                // The notification's page is pushed over the notifications list, which stays at
                // the root of the stack.
                Assert.IsType<NotificationsListPage>(run.Main(() => run.Top.Navigation.NavigationStack[0]));
                // The page shows the fixed title "Your items are ready" instead of the data's
                // "Ready".
                foreach (var shown in new[] { Shop(shop).Name, "Your items are ready", body })
                    Assert.Contains(shown, run.Screen);
            }
        }
    }
}
