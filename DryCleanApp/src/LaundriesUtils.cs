using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using DryCleanApp.Service;
using FENLEVIA.Common.Utils;
using MELVAVEL.Utils;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace DryCleanApp
{
    /// <summary>
    /// The registered laundries, kept as one preferences array, and their calls to the app's web
    /// service.
    /// </summary>
    public static class LaundriesUtils
    {
        const string LaundriesKey = "Laundries";
        const string ItemSeparator = "@@@";
        const string FieldSeparator = "###";
        static readonly object _lock = new object();

        static IPreferencesService Preferences => DependencyService.Get<IPreferencesService>(DependencyFetchTarget.GlobalInstance);

        public static List<Laundry> GetLaundriesList()
        {
            lock (_lock)
            {
                return Preferences.LoadArray(LaundriesKey).Select(item =>
                {
                    var values = item.Split(new[] { FieldSeparator }, StringSplitOptions.None);
                    return new Laundry
                    {
                        UID = values[0],
                        Name = values[1],
                        HostWS = values[2],
                        Username = values[3],
                        Password = values[4],
                        QrCode = values[5],
                        TokenSent = bool.Parse(values[6]),
                        Deleted = bool.Parse(values[7]),
                    };
                }).ToList();
            }
        }

        public static void SaveLaundries(List<Laundry> laundries)
        {
            lock (_lock)
            {
                Preferences.SaveStringArray(LaundriesKey, string.Join(ItemSeparator, laundries.Select(l =>
                    string.Join(FieldSeparator, l.UID, l.Name, l.HostWS, l.Username, l.Password, l.QrCode ?? string.Empty, l.TokenSent, l.Deleted))));
            }
        }

        /// <summary>
        /// The client of the app's web service, at the address of the SERVICE_URL setting, else at
        /// the client's own default.
        /// </summary>
        public static Client CreateClient()
        {
            var address = Preferences.LoadString("SERVICE_URL");
            return StringUtils.IsNullOrEmpty(address) ? new Client() : new Client(new Uri(address));
        }

        /// <summary>
        /// Registers the push token with each laundry that needs it: all of them for a new token
        /// (newToken), otherwise those it was not sent to yet. A deleted laundry gets an empty
        /// token, which removes this device from it. Only what was sent is saved, onto the
        /// laundries as they are stored once the sends are done, so changes made meanwhile stay.
        /// </summary>
        public static void SendNotificationToken(List<Laundry> laundries, string token, bool newToken)
        {
            var client = CreateClient();
            var sent = new List<Laundry>();
            foreach (var laundry in laundries.Where(l => newToken || !l.TokenSent))
            {
                if (StringUtils.IsNullOrEmpty(token) && !laundry.Deleted) continue;
                sent.Add(laundry);
                try
                {
                    var response = client.UpdateDeviceInfo(new DeviceInfoRequest
                    {
                        Endpoint = laundry.HostWS,
                        Username = laundry.Username,
                        Password = laundry.Password,
                        Token = laundry.Deleted ? string.Empty : token,
                        OSVersion = DeviceInfo.VersionString,
                        APPVersion = VersionTracking.CurrentVersion,
                        Language = CultureInfo.CurrentCulture.TwoLetterISOLanguageName,
                    });
                    laundry.TokenSent = response.Result;
                }
                catch
                {
                    laundry.TokenSent = false;
                }
            }
            lock (_lock)
            {
                var stored = GetLaundriesList();
                foreach (var laundry in sent)
                {
                    stored.Where(l => l.UID == laundry.UID && l.Deleted == laundry.Deleted).ToList().ForEach(l => l.TokenSent = laundry.TokenSent);
                }
                SaveLaundries(stored);
            }
        }

        /// <summary>
        /// The notification of a push message for a registered laundry; null for a laundry that
        /// isn't registered.
        /// </summary>
        public static Notification CreateNotification(string title, string body, string uidlav, string flag)
        {
            var laundry = GetLaundriesList().SingleOrDefault(l => uidlav.ToUpper().EndsWith(l.UID.ToUpper()) && !l.Deleted);
            if (laundry == null) return null;

            return new Notification
            {
                LaundryID = laundry.UID,
                LaundryName = laundry.Name,
                Endpoint = laundry.HostWS,
                Title = title,
                Message = body,
                Date = DateTime.Now,
                Flag = flag == ((int)ReadyType.Laundry).ToString() ? NotificationFlag.GarmentStatus : NotificationFlag.Promotions,
            };
        }
    }
}
