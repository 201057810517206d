/*
 * Holds one laundry entry as a bindable model whose commands mostly post MessagingCenter messages
 * from this instance for subscribers to handle. A tap either checks the camera permission and asks
 * for a scan, or builds a portal URL from the stored credentials. The cancel command asks the user
 * to confirm, marks the matching stored entry deleted, saves the list and resends the notification
 * token in the background. The QrCode setter keeps QRCodeEnabled in step so that bindings see both
 * changes.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using FENLEVIA.Common.Utils;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace DryCleanApp
{
    public class Laundry : BaseModel
    {
        string _qrCode;

        public string UID { get; set; }

        public string Name { get; set; }

        public string HostWS { get; set; }

        public string Username { get; set; }

        public string Password { get; set; }

        public string QrCode
        {
            get { return _qrCode; }
            // A null or empty value clears QRCodeEnabled and any other text sets it; both property
            // names are raised after the field is stored.
            set
            {
                _qrCode = value;
                QRCodeEnabled = !StringUtils.IsNullOrEmpty(value);
                OnPropertyChanged(nameof(QrCode));
                OnPropertyChanged(nameof(QRCodeEnabled));
            }
        }

        public bool TokenSent { get; set; }

        public bool Deleted { get; set; }

        public bool ImageVisible { get; set; }

        public bool NameVisible { get; set; }

        bool _qrCodeEnabled;

        public string Image { get; set; }

        public bool CanDelete { get; set; }

        public int Width { get; set; }

        public int Height { get; set; }

        public int FontSize { get; set; }

        public int Threshold { get; set; }

        public bool QRCodeEnabled
        {
            get { return _qrCodeEnabled; }
            set
            {
                _qrCodeEnabled = value;
                OnPropertyChanged(nameof(QRCodeEnabled));
            }
        }

        public Command TapCommand { get; set; }

        public Command CancelLaundry { get; set; }

        public Command QrCodeLaundry { get; set; }

        public Laundry()
        {
            Width = 280;
            Height = 120;
            FontSize = 25;
            Threshold = 70;
            // Only the emptiness of the parameter is tested: null or empty starts a scan, and any
            // other string loads the portal page without its content being used.
            TapCommand = new Command<string>((string args) =>
            {
                if (StringUtils.IsNullOrEmpty(args))
                {
                    ScanCode();
                }
                else
                {
                    LoadLaundryPage();
                }
            });

            CancelLaundry = new Command(() =>
            {
                // The alert is awaited on the main thread, and CloseSwipe is sent after it whether
                // or not the user confirmed.
                Device.BeginInvokeOnMainThread(async () =>
                {
                    if (await Xamarin.Forms.Application.Current.MainPage.DisplayAlert(string.Empty, string.Format(Translations.Get(Message.CancelLaundry), Name),
                                                                                      Translations.Get(Message.Yes), Translations.Get(Message.No)))
                    {
                        SetLaundryDeleted(UID);
                    }

                    MessagingCenter.Send(this, "CloseSwipe");
                });
            });

            QrCodeLaundry = new Command(() =>
            {
                MessagingCenter.Send(this, "OpenPopup", QrCode);
            });
        }

        async void ScanCode()
        {
            // The result of the permission request is not checked, so the ScanCode message is sent
            // even when access stays denied.
            var cameraStatus = await Permissions.CheckStatusAsync<Permissions.Camera>();
            if (cameraStatus != PermissionStatus.Granted)
            {
                await Permissions.RequestAsync<Permissions.Camera>();
            }
            MessagingCenter.Send<Laundry>(this, "ScanCode");
        }

        void LoadLaundryPage()
        {
            try
            {
                var rnd = new Random();
                // Next(1000) yields 0 to 999, so rand ranges from 1 to 1000 and varies the URL
                // between loads.
                int rand = rnd.Next(1000) + 1;
                var lng = CultureInfo.CurrentCulture.TwoLetterISOLanguageName;
                var appVersion = VersionTracking.CurrentVersion;
                // Every text value is percent-escaped, so a password such as a b&c is sent as
                // a%20b%26c and cannot split the query; a null field becomes an empty value.
                string url = $"https://laundry-portal.example/Laundry.aspx?uidlav={EscapeQueryValue(UID)}&hostws={EscapeQueryValue(HostWS)}&login=1&usr={EscapeQueryValue(Username)}&pwd={EscapeQueryValue(Password)}&rand={rand}&lng={EscapeQueryValue(lng)}&appVersion={EscapeQueryValue(appVersion)}";

                MessagingCenter.Send(this, "LoadPage", url);
            }
            catch
            {

            }
        }

        static string EscapeQueryValue(string value)
        {
            return Uri.EscapeDataString(value ?? string.Empty);
        }

        void SetLaundryDeleted(string uid)
        {
            try
            {
                var laundries = LaundriesUtils.GetLaundriesList();

                // Matches the stored entry whose upper-cased UID ends the upper-cased uid, so uid
                // ab-123 matches stored 123. Single throws on zero or several matches, and the
                // catch then leaves the stored list unchanged.
                var laundry = laundries.Single(l => uid.ToUpper().EndsWith(l.UID.ToUpper()));
                laundry.Deleted = true;
                laundry.TokenSent = false;

                // The whole list, including the entry just marked deleted, is saved before the
                // token call.
                LaundriesUtils.SaveLaundries(laundries);

                var prefSrv = DependencyService.Get<IPreferencesService>(DependencyFetchTarget.GlobalInstance);
                var token = prefSrv.LoadString("FCM_TOKEN");
                // The token call runs on the thread pool without being awaited, so its exceptions
                // are not caught by the surrounding try.
                Task.Run(() =>
                {
                    LaundriesUtils.SendNotificationToken(laundries, token, false);
                });
            }
            catch
            {
            }
        }
    }
}
