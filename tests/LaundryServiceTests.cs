// Tests of DryCleanApp.Service's Client and of the portal pages against the LaundryServer stand-in (see StandIns).
using System;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using DryCleanApp.Service;
using LaundryServer;
using MELVAVEL.Utils;
using Xunit;

namespace DryCleanApp.Tests
{
    using Notification = DryCleanApp.Service.Notification;

    [Collection("App")]
    public class LaundryServiceTests
    {
        private static LaundryRecord Laundry(int i) => StandIns.Server.Laundries[i];
        private static Client NewClient() => new Client(StandIns.Server.ServiceUri);

        /// <summary>
        /// The password can be overridden to check how the service treats wrong credentials.
        /// </summary>
        private static DeviceInfoRequest Device(LaundryRecord l, string token, string password = null) => new DeviceInfoRequest
        {
            Endpoint = l.HostWS, Username = l.Username, Password = password ?? l.Password, Token = token,
            OSVersion = "Android 14", APPVersion = "2.1.0", Language = "it",
        };

        /// <summary>
        /// The laundry ID is lowercased on purpose; the check at the end of the first test compares
        /// it to the uid ignoring case.
        /// </summary>
        private static NotificationRequest Note(LaundryRecord l, string token, string subject) => new NotificationRequest
        {
            Endpoint = l.HostWS, Username = l.Username, Password = l.Password, Token = token,
            LaundryID = l.Uid.ToLowerInvariant(), Subject = subject, Body = "Body of " + subject, Flag = NotificationFlag.GarmentStatus,
        };

        [Fact]
        public void NotificationsRoundTripPerLaundry()
        {
            Client client = NewClient();
            LaundryRecord a = Laundry(0), b = Laundry(1);
            // The server is shared, so each subject ends with this run's tag, and only this test's
            // notifications are picked out by it.
            string tokenA = "tok-" + Guid.NewGuid(), tokenB = "tok-" + Guid.NewGuid(), run = Guid.NewGuid().ToString("N");
            // Five seconds of slack for the creation dates checked below.
            DateTime before = DateTime.UtcNow.AddSeconds(-5);

            Assert.True(client.UpdateDeviceInfo(Device(a, tokenA)).Result);
            Assert.True(client.UpdateDeviceInfo(Device(b, tokenB)).Result);
            Assert.Equal(NotificationResult.OK, client.SendNotification(Note(a, tokenA, "A1 " + run)));
            Assert.Equal(NotificationResult.OK, client.SendNotification(Note(a, tokenA, "A2 " + run)));
            Assert.Equal(NotificationResult.OK, client.SendNotification(Note(b, tokenB, "B1 " + run)));

            // A request with a null subject serves as the query for A's notifications.
            Notification[] mine = client.GetNotifications(Note(a, tokenA, null)).Notification.Where(n => n.Subject.EndsWith(run)).ToArray();
            // B's notification is not listed for A, and A's two come back in the order they were
            // sent.
            Assert.Equal(new[] { "A1 " + run, "A2 " + run }, mine.Select(n => n.Subject));
            Assert.All(mine, n => Assert.True(Guid.TryParse(n.ID, out _) && n.CreationDate.ToUniversalTime() >= before
                && n.LaundryID.Equals(a.Uid, StringComparison.OrdinalIgnoreCase) && n.Body == "Body of " + n.Subject));
            Assert.NotEqual(mine[0].ID, mine[1].ID);

            // After the cancel, only the second notification is left for A.
            Assert.Equal(CancelNotificationResult.OK, client.CancelNotification(mine[0]));
            Notification[] left = client.GetNotifications(Note(a, tokenA, null)).Notification.Where(n => n.Subject.EndsWith(run)).ToArray();
            Assert.Equal(mine[1].ID, Assert.Single(left).ID);
        }

        [Fact]
        public void ServiceRefusesWrongCredentialsUnregisteredTokensAndUnknownNotifications()
        {
            Client client = NewClient();
            LaundryRecord c = Laundry(2);
            string token = "tok-" + Guid.NewGuid();

            // Wrong credentials give a false Result and a non-empty error message.
            Response refused = client.UpdateDeviceInfo(Device(c, token, password: "wrong"));
            Assert.False(refused.Result);
            Assert.False(string.IsNullOrEmpty(refused.ErrorMessage));
            // A token that was never registered is refused.
            Assert.Equal(NotificationResult.TokenNotValid, client.SendNotification(Note(c, token, "never registered")));

            // Registered, then removed from the device (empty token): the token is rejected again.
            Assert.True(client.UpdateDeviceInfo(Device(c, token)).Result);
            // An empty token unregisters the device from that laundry.
            Assert.True(client.UpdateDeviceInfo(Device(c, "")).Result);
            Assert.Equal(NotificationResult.TokenNotValid, client.SendNotification(Note(c, token, "after removal")));

            // An ID the server does not know makes the cancel fail with Error.
            Assert.Equal(CancelNotificationResult.Error, client.CancelNotification(new Notification { ID = Guid.NewGuid().ToString() }));
        }

        [Fact]
        public async Task PortalPagesCarryTheAppsMetaCommands()
        {
            LaundryRecord a = Laundry(0);
            using var http = new HttpClient { BaseAddress = new Uri($"https://127.0.0.1:{StandIns.Server.Port}/") };
            string account = $"uidlav={a.Uid}&hostws={a.HostWS}&login=1&usr={a.Username}";

            // The activation code is sent uppercased and followed by extra characters, and the
            // page still accepts it. SAVE-AUTH carries uid, name, host, username and password,
            // joined by semicolons.
            string activated = await http.GetStringAsync($"Attivazione.aspx?attivazione=2&qr={a.ActivationCode.ToUpperInvariant()}XYZ&rand=7&lng=it");
            Assert.Contains($"<meta name=\"SAVE-AUTH\" content=\"{a.Uid};{a.Name};{a.HostWS};{a.Username};{a.Password}\">", activated);
            // An unknown code gives a page without SAVE-AUTH.
            Assert.DoesNotContain("SAVE-AUTH", await http.GetStringAsync($"Attivazione.aspx?attivazione=2&qr={Guid.NewGuid()}&rand=7&lng=it"));

            // Correct credentials give SAVE-QRCODE with the customer code, and a wrong password
            // gives only OPEN-LOGIN.
            string page = await http.GetStringAsync($"Laundry.aspx?{account}&pwd={a.Password}&rand=7&lng=it&redirect=ritira");
            Assert.Contains($"<meta name=\"SAVE-QRCODE\" content=\"{a.CustomerCode}\">", page);
            Assert.Contains("<meta name=\"OPEN-LOGIN\" content=\"\">", await http.GetStringAsync($"Laundry.aspx?{account}&pwd=wrong&rand=7&lng=it"));

            // Follow the page's PayPal link, as the web view would.
            string href = WebUtility.HtmlDecode(Regex.Match(page, "<a href=\"([^\"]*method=paypal)\">").Groups[1].Value);
            Assert.Contains($"<meta name=\"PAYPAL-REDIRECT\" content=\"https://www.paypal.example/checkout?uid={a.Uid}&amp;customer={a.CustomerCode}\">", await http.GetStringAsync(href));

            // An unknown page gives 404 with the server's error text in the body.
            HttpResponseMessage missing = await http.GetAsync("Nowhere.aspx");
            Assert.Equal(HttpStatusCode.NotFound, missing.StatusCode);
            Assert.Contains("Server Error", await missing.Content.ReadAsStringAsync());
        }
    }
}
