/*
 * Drives the app through AppRun to cover the laundry list end to end: adding a laundry by scanning
 * its activation code, rejecting codes that match no laundry, opening a laundry's portal page and
 * its payment links, closing that page on bad credentials or a failed load, and showing a stored
 * customer QR code. The tests share the "App" collection, so xUnit never runs them in parallel,
 * and each test disposes the AppRun it creates. Expected values come from the server's laundry
 * records through Shop. Saved state is read through LaundriesUtils on the main thread using
 * run.Main.
 */
using System.Collections.Generic;
using System.Linq;
using DryCleanApp.Service;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Xunit;
using ZXing;
using ZXing.Net.Mobile.Forms;

namespace DryCleanApp.Tests
{
    [Collection("App")]
    public class PortalJobTests
    {
        /// <summary>
        /// Record 0 is the one added by scanning; records 1 and 2 are the laundries saved in
        /// advance by WithLaundries.
        /// </summary>
        static LaundryServer.LaundryRecord Shop(int index) => StandIns.Server.Laundries[index];

        /// <summary>From the list: the add tile, BeforeScanPage's Continue, then the scanner page.</summary>
        static ZXingScannerView OpenScanner(AppRun run)
        {
            // The add tile is the last SwipeView in the list.
            run.Tap(run.Find<SwipeView>().Last());
            run.WaitFor(() => run.Top is BeforeScanPage, "the page before the scan");
            // Single requires BeforeScanPage to show exactly one Button, its Continue.
            run.Tap(run.Find<Button>().Single());
            run.WaitFor(() => run.Top is ScanPage, "the scanner");
            return run.Find<ZXingScannerView>().Single();
        }

        [Fact]
        public void ScanningALaundrysCodeAddsItAndRegistersTheDeviceWithIt()
        {
            using var run = new AppRun();
            run.Launch();
            var scanner = OpenScanner(run);
            Assert.Contains("android.permission.CAMERA", Android.App.Application.GrantedPermissions);
            Assert.Equal("2160x1080", scanner.CameraResolution.ToString());

            // The scan is raised on the main thread. The text appended after the activation code
            // must not stop the match, because the laundry saved afterwards is still record 0.
            run.Main(() => scanner.RaiseScanResult(new Result(Shop(0).ActivationCode + "-extra", null, null, BarcodeFormat.QR_CODE)));
            run.WaitFor(() => run.Top is LoginPage && run.Screen.Contains(Shop(0).Name), "the new laundry in the list");
            var saved = run.Main(() => LaundriesUtils.GetLaundriesList()).Single();
            // Comparing tuples lets one assertion cover all four fields copied from the server
            // record.
            Assert.Equal((Shop(0).Uid, Shop(0).HostWS, Shop(0).Username, Shop(0).Password), (saved.UID, saved.HostWS, saved.Username, saved.Password));

            // The token is sent asynchronously, so the test waits for TokenSent before using the
            // stored FCM_TOKEN to push a notification through the server.
            run.WaitFor(() => LaundriesUtils.GetLaundriesList().Single().TokenSent, "the push token sent to it");
            Assert.Equal(NotificationResult.OK, new Client(StandIns.Server.ServiceUri).SendNotification(new NotificationRequest
            {
                Endpoint = Shop(0).HostWS, Username = Shop(0).Username, Password = Shop(0).Password, LaundryID = Shop(0).Uid,
                Token = run.Preferences.LoadString("FCM_TOKEN"), Subject = "Welcome",
            }));
        }

        [Theory]
        [InlineData("not-a-laundry-code", "Wrong code")]
        [InlineData("00000000-0000-0000-0000-000000000000", null)]
        public void ACodeThatIsNoLaundrysAddsNothing(string code, string alert)
        {
            using var run = new AppRun();
            run.Launch();
            var scanner = OpenScanner(run);
            run.Main(() => scanner.RaiseScanResult(new Result(code, null, null, BarcodeFormat.QR_CODE)));
            // A code the app rejects itself shows an alert and returns to the list. A code it
            // accepts goes to the portal instead, which answers "Activation failed" in the
            // WebView.
            if (alert != null)
            {
                run.WaitFor(() => run.Top is LoginPage, "the list again");
                Assert.Contains(alert, HostPlatform.Alerts);
            }
            else
            {
                run.WaitFor(() => run.Top is WebViewPage && Browser(run).Document?.Contains("Activation failed") == true, "the portal's answer");
                // Back leads to BeforeScanPage here, not to the list.
                Back<BeforeScanPage>(run);
            }
            Assert.Empty(run.Main(() => LaundriesUtils.GetLaundriesList()));
        }

        /// <summary>Android's back key leaves the shown portal page for the page under it.</summary>
        static void Back<T>(AppRun run)
        {
            // SendBackButtonPressed must return true, which means the press was handled.
            Assert.True(run.Main(() => run.Platform.SendBackButtonPressed()));
            run.WaitFor(() => run.Top is T, typeof(T).Name);
        }

        /// <summary>
        /// The laundries are saved before Launch so the list shows them from the start; only
        /// laundry 2 has a QrCode. A given password replaces laundry 1's password only.
        /// </summary>
        static AppRun WithLaundries(string password = null)
        {
            var run = new AppRun();
            run.Main(() => LaundriesUtils.SaveLaundries(new List<Laundry>
            {
                new Laundry { UID = Shop(1).Uid, Name = Shop(1).Name, HostWS = Shop(1).HostWS, Username = Shop(1).Username, Password = password ?? Shop(1).Password },
                new Laundry { UID = Shop(2).Uid, Name = Shop(2).Name, HostWS = Shop(2).HostWS, Username = Shop(2).Username, Password = Shop(2).Password, QrCode = Shop(2).CustomerCode },
            }));
            run.Launch();
            return run;
        }

        static Android.Webkit.WebView Browser(AppRun run)
        {
            var webView = run.Find<WebView>().Single();
            // The native Android WebView is reached through its renderer, on the main thread.
            return run.Main(() => ((WebViewRenderer)run.Platform.GetRenderer(webView)).Control);
        }

        [Fact]
        public void ALaundrysPageStoresItsCodeAndHandsPaymentsToTheBrowser()
        {
            using var run = WithLaundries();
            run.Tap(run.Find<SwipeView>().First());
            var web = Browser(run);
            run.WaitFor(() => web.Document?.Contains("Welcome, customer") == true, "the laundry's page");
            Assert.Contains("Mozilla/5.0 (Linux; Android 9; Realme)", web.Settings.UserAgentString);
            // Laundry 1 had no QrCode when it was saved, so this shows that opening its page
            // stored the customer code.
            Assert.Equal(Shop(1).CustomerCode, run.Main(() => LaundriesUtils.GetLaundriesList()).First().QrCode);

            run.Main(() => web.ClickLink("Pay with PayPal"));
            // This link opens in the external browser while the WebView stays on Laundry.aspx.
            run.WaitFor(() => Xamarin.Essentials.Browser.Opened.Count == 1 && web.Url.Contains("Laundry.aspx"), "the PayPal redirect");
            Assert.Equal($"https://www.paypal.example/checkout?uid={Shop(1).Uid}&customer={Shop(1).CustomerCode}", Xamarin.Essentials.Browser.Opened[0]);

            run.Main(() => web.ClickLink("Pay by card"));
            // The card link instead opens inside the WebView and shows the back ImageButton.
            // Tapping that button returns to Laundry.aspx and hides it again.
            run.WaitFor(() => web.Url.Contains("vivapayments"), "the card payment page");
            var back = run.Find<ImageButton>().Single();
            Assert.True(back.HeightRequest > 0);
            run.Tap(back);
            run.WaitFor(() => web.Url.Contains("Laundry.aspx") && !back.IsVisible, "the laundry's page again");
            Back<LoginPage>(run);
        }

        [Fact]
        public void ALaundrysPageClosesOnWrongCredentialsAndOnAFailedLoad()
        {
            using var run = WithLaundries(password: "wrong");
            run.Tap(run.Find<SwipeView>().First());
            // A wrong password closes the page without any alert.
            run.WaitFor(() => run.Top is LoginPage, "the page closed by OPEN-LOGIN");
            Assert.Empty(HostPlatform.Alerts);

            Android.Webkit.WebView.HostResolverRules = "MAP laundry-portal.example 127.0.0.1:1";
            run.Tap(run.Find<SwipeView>().Skip(1).First());
            run.WaitFor(() => run.Top is LoginPage && HostPlatform.Alerts.Count == 1, "the page closed after the failed load");
            Assert.Equal(Translations.Get(Message.ConnectionError), HostPlatform.Alerts[0]);
        }

        [Fact]
        public void TheQrCodeShowsForALaundryThatHasOne()
        {
            using var run = WithLaundries();
            var tiles = run.Find<SwipeView>();
            // Laundry 1 has no QrCode, so the item behind its left swipe is hidden.
            Assert.False(run.Main(() => tiles[0].LeftItems.OfType<SwipeItemView>().Single().IsVisible));
            // rightItems: false opens laundry 2's left items, and those show the popup with its
            // code.
            run.Swipe(tiles[1], rightItems: false);
            var popup = run.Find<ContentView>(v => v.IsVisible && v.Content is StackLayout).Single();
            var code = run.Find<ZXingBarcodeImageView>().Single();
            Assert.Equal(Shop(2).CustomerCode, code.BarcodeValue);
            Assert.NotNull(code.Matrix);

            // The popup's own button is found by going through its grandparent, and tapping it
            // hides the popup.
            run.Tap(run.Find<Button>(b => b.Parent.Parent == popup).Single());
            Assert.False(popup.IsVisible);
        }
    }
}
