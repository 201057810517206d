/*
 * Hosts a web view that loads either a portal page from a given URL or, when only contents are
 * given, an activation page built from them, and then reads commands back out of each loaded page.
 * After every navigation the page HTML is fetched by JavaScript, unescaped and scanned for meta
 * tags that save a QR code or laundry credentials, open login, report errors or redirect to an
 * external payment site. Laundry records are read, changed and written back in full through
 * LaundriesUtils. Work runs on background tasks but every UI change is posted to the main thread,
 * and HandleError closes the modal page when a step fails on a portal page. On iOS, a
 * MessagingCenter subscription made in OnAppearing and removed in OnDisappearing turns
 * notification payloads into events or into a new page load.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Web;

using Xamarin.Essentials;
using Xamarin.Forms;

using FENLEVIA.Common.Utils;

namespace DryCleanApp
{
    public partial class WebViewPage : ContentPage
    {
        /// <summary>
        /// Activation contents, sent URL-escaped as the qr parameter when no URL is given.
        /// </summary>
        private string _contents;
        /// <summary>
        /// Page loaded in OnAppearing; reloaded after an external payment link is opened, and
        /// replaced when an iOS notification click selects a laundry.
        /// </summary>
        private string _url;
        /// <summary>
        /// Value of the uidlav query parameter of _url, used to pick the laundry that receives a
        /// saved QR code.
        /// </summary>
        private string _currentLaundryUid;

        /// <summary>
        /// Raised by BackToHome after a laundry has been registered and the modal page popped.
        /// </summary>
        public EventHandler LaundryRegistered;
        /// <summary>
        /// Raised on iOS when a notification payload carries a client name, collection code and
        /// laundry ID.
        /// </summary>
        public EventHandler<NotificationHandleEventArgs> NotificationHandled;

        /// <summary>
        /// Any exception from InitializeComponent is swallowed, which leaves _url and _contents
        /// unset.
        /// </summary>
        public WebViewPage(string url, string contents="")
        {
            try
            {
                InitializeComponent();

                _url = url;
                _contents = contents;
            }
            catch { }
        }

        #region Private

        /// <summary>
        /// Loads the activation page with the navigation bar hidden; rnd falls in 65 to 100000064,
        /// so request URLs differ between calls.
        /// </summary>
        private void AddLaundry()
        {
            NavigationPage.SetHasNavigationBar(this, false);
            NavigationPage.SetHasBackButton(this, false);
            wVMain.IsVisible = true;
            int rnd = new Random().Next(100000000) + 65;
            string cultureCode = System.Globalization.CultureInfo.CurrentCulture.TwoLetterISOLanguageName;
            string url = $"https://laundry-portal.example/Attivazione.aspx?attivazione=2&qr={Uri.EscapeDataString(_contents)}&rand={rnd}&lng={cultureCode}";
            wVMain.Source = url;
        }

        /// <summary>
        /// The checks are not exclusive: an error or login tag pops the page but scanning
        /// continues, so one page can trigger several actions.
        /// </summary>
        private void ProcessHTML(string source)
        {
            if (CmdError(source)) {
                DisplayAlert(string.Empty, Translations.Get(Message.ConnectionError), "OK");
                Navigation.PopModalAsync(true);
            }

            if (CmdLogin(source))
            {
                Navigation.PopModalAsync(true);
            }

            // A saved QR code goes both to the preference store and to the laundry named by
            // _currentLaundryUid.
            string auth = CmdQrcode(source);
            if (!StringUtils.IsNullOrEmpty(auth))
            {
                DependencyService.Get<IPreferencesService>().SaveStringArray("UltimoQrCode", auth);
                SaveLaundryQrCode(_currentLaundryUid, auth);
            }

            // The auth value must hold at least five semicolon-separated fields in the order
            // UID;Name;HostWS;Username;Password; fewer fields throw, and HandleError then closes
            // the page.
            auth = CmdAuth(source);
            if (!StringUtils.IsNullOrEmpty(auth))
            {
                string[] values = auth.Split(';');
                Laundry laundry = new Laundry();
                laundry.UID = values[0];
                laundry.Name = values[1];
                laundry.HostWS = values[2];
                laundry.Username = values[3];
                laundry.Password = values[4];
                laundry.QrCode = string.Empty;
                laundry.TokenSent = false;
                laundry.Deleted = false; 
                RegisterNewLaundry(laundry);
                BackToHome(true);
            }

            // The payment URL opens in the system browser without awaiting, and the web view
            // returns to _url.
            auth = CmdExternalPayment(source);
            if (!StringUtils.IsNullOrEmpty(auth))
            {
                _ = Browser.OpenAsync(auth, BrowserLaunchMode.SystemPreferred);
                wVMain.Source = _url;
            }
        }

        /// <summary>
        /// A match at index 0 cannot occur, because WVMain_Navigated prefixes the HTML with
        /// "&lt;head&gt;" before scanning.
        /// </summary>
        private bool CmdLogin(string html)
        {
            return html.IndexOf("<meta name=\"OPEN-LOGIN\"") > 0;
        }

        private bool CmdReset(string html)
        {
            return html.IndexOf("<meta name=\"RESET-LAVANDERIE\"") > 0;
        }

        /// <summary>
        /// Reads the value starting 34 characters after the tag start: the 24-character tag plus
        /// ten, the length of ` content="`. It ends at the next double quote; an empty value or no
        /// closing quote yields an empty string.
        /// </summary>
        private string CmdQrcode(string html)
        {
            string carAttivazione = string.Empty;
            int posizione = html.IndexOf("<meta name=\"SAVE-QRCODE\"");
            if (posizione > 0)
            {
                string tmp = html.Substring(posizione + 34, html.Length - (posizione + 34));
                int posizioneFine = tmp.IndexOf("\"");
                if (posizioneFine > 0)
                {
                    carAttivazione = tmp.Substring(0, posizioneFine);
                }
            }
            return carAttivazione;
        }

        /// <summary>
        /// Same scan as CmdQrcode with offset 32, the 22-character tag plus ten.
        /// </summary>
        private string CmdAuth(string html)
        {
            string carAttivazione = string.Empty;
            int posizione = html.IndexOf("<meta name=\"SAVE-AUTH\"");
            if (posizione > 0)
            {
                string tmp = html.Substring(posizione + 32, html.Length - (posizione + 32));
                int posizioneFine = tmp.IndexOf("\"");
                if (posizioneFine > 0)
                {
                    carAttivazione = tmp.Substring(0, posizioneFine);
                }
            }
            return carAttivazione;
        }

        /// <summary>
        /// Plain substring checks against browser error pages and server error text, so any page
        /// containing these words counts as an error.
        /// </summary>
        private bool CmdError(string html)
        {
            return html.Contains("ERR_CONNECTION_REFUSED") || html.Contains("ERR_INTERNET_DISCONNECTED") || html.Contains("Server Error");
        }

        /// <summary>
        /// VIVAWALLET-REDIRECT (offset 42) is tried first and returns at once when present, even if
        /// its value is empty; otherwise PAYPAL-REDIRECT (offset 38) is tried. The value is
        /// HTML-decoded, so "&amp;amp;amp;" in the attribute becomes "&amp;amp;".
        /// </summary>
        private string CmdExternalPayment(string html)
        {
            string carUrl = string.Empty;
            int posizione = html.IndexOf("<meta name=\"VIVAWALLET-REDIRECT\"");
            if (posizione > 0)
            {
                string tmp = html.Substring(posizione + 42, html.Length - (posizione + 42));
                int posizioneFine = tmp.IndexOf("\"");
                if (posizioneFine > 0)
                {
                    carUrl = HttpUtility.HtmlDecode(tmp.Substring(0, posizioneFine) );
                }
                return carUrl;
            }
            posizione = html.IndexOf("<meta name=\"PAYPAL-REDIRECT\"");
            if (posizione > 0)
            {
                string tmp = html.Substring(posizione + 38, html.Length - (posizione + 38));
                int posizioneFine = tmp.IndexOf("\"");
                if (posizioneFine > 0)
                {
                    carUrl = HttpUtility.HtmlDecode(tmp.Substring(0, posizioneFine));
                }
            }
            return carUrl;
        }

        /// <summary>
        /// A stored laundry matches when the new UID ends with its UID, ignoring case; for example
        /// new "AB12" matches stored "12". SingleOrDefault throws if more than one stored entry
        /// matches.
        /// </summary>
        private void RegisterNewLaundry(Laundry laundry)
        {
            List<Laundry> laundries = LaundriesUtils.GetLaundriesList();
            Laundry laundryFound = laundries.SingleOrDefault(item => laundry.UID.ToUpper().EndsWith(item.UID.ToUpper()));
            if (laundryFound == null)
            {
                laundries.Add(laundry);
            }
            else
            {
                // An existing entry takes the new credentials and host with its QR code cleared
                // and flags reset, while its Name is left as stored.
                laundryFound.UID = laundry.UID;
                laundryFound.Username = laundry.Username;
                laundryFound.Password = laundry.Password;
                laundryFound.QrCode = string.Empty;
                laundryFound.HostWS = laundry.HostWS;
                laundryFound.TokenSent = false;
                laundryFound.Deleted = false;
            }
            LaundriesUtils.SaveLaundries(laundries);
        }

        /// <summary>
        /// The list is written back even when no laundry matches.
        /// </summary>
        private void SaveLaundryQrCode(string uidlav, string qrCode)
        {
            List<Laundry> laundries = LaundriesUtils.GetLaundriesList();
            Laundry laundryFound = laundries.SingleOrDefault(item => uidlav.ToUpper().EndsWith(item.UID.ToUpper()));
            if (laundryFound != null)
            {
                laundryFound.QrCode = qrCode;
            }
            LaundriesUtils.SaveLaundries(laundries);
        }

        /// <summary>
        /// Pops the modal page on the main thread and only then raises LaundryRegistered; a failure
        /// still tries to pop the page because showError is true.
        /// </summary>
        private void BackToHome(bool laundryRegistered)
        {
            Device.BeginInvokeOnMainThread(() =>
            {
                HandleError(true, () =>
                {
                    Navigation.PopModalAsync(true);
                    if(laundryRegistered)
                    {
                        DelegateUtils.SafeInvoke(LaundryRegistered, this, new EventArgs());
                    }
                });
            });
        }

        #endregion

        #region HANDLERS

        /// <summary>
        /// Whether the URL is the portal is captured up front, so failures close the page only for
        /// portal pages and are silent elsewhere.
        /// </summary>
        private void WVMain_Navigated(object sender, WebNavigatedEventArgs e)
        {
            var navigationResult = e.Result;

            var dryCleanAppUrl = IsPortalUrl(e.Url);
            Task.Run(() =>
            {
                Device.BeginInvokeOnMainThread(() =>
                {
                    HandleError(dryCleanAppUrl, () =>
                    {
                        // A failed navigation alerts and closes the page, and the HTML is not
                        // read.
                        if(navigationResult != WebNavigationResult.Success)
                        {
                            DisplayAlert(string.Empty, Translations.Get(Message.ConnectionError), "OK");
                            Navigation.PopModalAsync(true);
                            return;
                        }

                        //Rimozione dell'icd il caricando
                        ActLoader.IsVisible = false;

                        // The back button is shown only on pages whose URL contains
                        // "vivapayments"; a height of 0 collapses it otherwise.
                        if(e.Url.Contains("vivapayments"))
                        {
                            Device.BeginInvokeOnMainThread(() => { BtnBack.HeightRequest = 40.0; BtnBack.IsVisible = true; });
                        }
                        else 
                        {
                            Device.BeginInvokeOnMainThread(() => { BtnBack.HeightRequest = 0.0; BtnBack.IsVisible = false; });
                        }

                        // The JavaScript call starts on the main thread, but its result is awaited
                        // with Wait on a background task so the UI thread is not blocked.
                        var task = wVMain.EvaluateJavaScriptAsync("document.getElementsByTagName('html')[0].innerHTML");
                        Task.Run(() =>
                        {
                            HandleError(dryCleanAppUrl, () =>
                            {
                                task.Wait();
                                var html = task.Result;

                                // The "<head>" prefix guarantees that any meta tag is found at an
                                // index above zero.
                                html = "<head>" + html + "</head>";
                                html = System.Text.RegularExpressions.Regex.Replace(html, @"\\[Uu]([0-9A-Fa-f]{4})", match => char.ToString((char)ushort.Parse(match.Groups[1].Value, System.Globalization.NumberStyles.AllowHexSpecifier)));
                                html = System.Text.RegularExpressions.Regex.Unescape(html);

                                Device.BeginInvokeOnMainThread(() =>
                                {
                                    HandleError(dryCleanAppUrl, () =>
                                    {
                                        // Commands are obeyed only from portal pages; other pages
                                        // are only checked for error text.
                                        if (dryCleanAppUrl)
                                        {
                                            ProcessHTML(html);
                                        }
                                        else if (CmdError(html))
                                        {
                                            DisplayAlert(string.Empty, Translations.Get(Message.ConnectionError), "OK");
                                            Navigation.PopModalAsync(true);
                                        }
                                    });
                                });
                            });
                        });
                    });
                });
            });
        }

        /// <summary>
        /// Shows the loading indicator, which WVMain_Navigated hides after a successful load.
        /// </summary>
        private void wVMain_Navigating(object sender, WebNavigatingEventArgs e)
        {
            try
            {
                Device.BeginInvokeOnMainThread(() =>
                {
                    //Icon caricamento
                    ActLoader.IsVisible = true;
                });
            }
            catch { }
        }

        /// <summary>
        /// Any exception from GoBack is ignored.
        /// </summary>
        void BtnBack_Clicked(System.Object sender, System.EventArgs e)
        {
            try
            {
                wVMain.GoBack();
            }
            catch
            {}
        }

        #endregion HANDLERS

        #region UTILITY

        /// <summary>
        /// True only for absolute https URLs whose host is the portal host, compared without regard
        /// to case.
        /// </summary>
        private static bool IsPortalUrl(string url)
        {
            return Uri.TryCreate(url, UriKind.Absolute, out Uri uri)
                && uri.Scheme == Uri.UriSchemeHttps
                && string.Equals(uri.Host, "laundry-portal.example", StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Runs the action and swallows every exception, closing the modal page only when showError
        /// is true.
        /// </summary>
        private void HandleError(bool showError, Action action)
        {
            try
            {
                action();
            }
            catch
            {
                if(showError) Navigation.PopModalAsync(true);
            }
        }

        /// <summary>
        /// Posts the alert to the main thread on the application's main page rather than on this
        /// page.
        /// </summary>
        public void DisplayMessage(string title, string message)
        {
            Task.Run(() =>
            {
                Device.BeginInvokeOnMainThread(() =>
                {
                    Application.Current.MainPage.DisplayAlert(title, message, "OK");
                });
            });
        }

        #endregion UTILITY

        #region OVERRIDE
        
        /// <summary>
        /// A URL takes precedence over contents; with neither, the web view is left as it is.
        /// </summary>
        override protected void OnAppearing()
        {
            try
            {
                base.OnAppearing();
                NavigationPage.SetHasNavigationBar(this, false);
                NavigationPage.SetHasBackButton(this, false);
                if (!StringUtils.IsNullOrEmpty(_url))
                {
                    wVMain.IsVisible = true;
                    wVMain.Source = _url;

                    // new Uri throws when _url is not absolute, and the outer catch then skips the
                    // iOS subscription too.
                    Uri uri = new Uri(_url);
                    _currentLaundryUid = HttpUtility.ParseQueryString(uri.Query).Get("uidlav");
                }
                else if(!StringUtils.IsNullOrEmpty(_contents))
                {
                    AddLaundry();
                }

                if(DeviceInfo.Platform == DevicePlatform.iOS)
                {
                    // Subscribing on each appearance is balanced by the unsubscribe in
                    // OnDisappearing, so only one handler is active at a time.
                    MessagingCenter.Subscribe<object, string>(this, "Notification", (sender, args) =>
                    {
                        // The payload is split on "###": ID, then type, then for the laundry type
                        // client name and collection code, for example "X1###t###Ann###42".
                        var parameters = args.Split("###", StringSplitOptions.None);
                        var laundryID = parameters[0];
                        var type = parameters.Count() > 1 ? parameters[1] : string.Empty;
                        var clientname = string.Empty;
                        var collectioncode = string.Empty;
                        if(type == ((int)ReadyType.Laundry).ToString())
                        {
                            clientname = parameters.Count() > 2 ? parameters[2] : string.Empty;
                            collectioncode = parameters.Count() > 3 ? parameters[3] : string.Empty;
                        }

                        //Notification reception
                        if(!StringUtils.IsNullOrEmpty(clientname) && !StringUtils.IsNullOrEmpty(collectioncode) && !StringUtils.IsNullOrEmpty(laundryID))
                        {
                            Notification itemReceived = LaundriesUtils.CreateNotification(clientname, collectioncode, laundryID, type);
                            DelegateUtils.SafeInvoke(NotificationHandled, this, new NotificationHandleEventArgs(itemReceived));
                        }
                        //Notification click
                        else if(!StringUtils.IsNullOrEmpty(laundryID))
                        {
                            // Matches by suffix like RegisterNewLaundry but skips deleted entries;
                            // more than one match throws and the outer catch ignores it.
                            Laundry laundry = LaundriesUtils.GetLaundriesList().SingleOrDefault(l => laundryID.ToUpper().EndsWith(l.UID.ToUpper()) && !l.Deleted);
                            if(laundry != null)
                            {
                                int rnd = new Random().Next(1000) + 1;
                                string cultureCode = System.Globalization.CultureInfo.CurrentCulture.TwoLetterISOLanguageName;
                                // The page reload logs in with the stored credentials escaped into
                                // the query string; rnd falls in 1 to 1000.
                                string url = $"https://laundry-portal.example/Laundry.aspx?uidlav={laundry.UID}&hostws={laundry.HostWS}&login=1&usr={Uri.EscapeDataString(laundry.Username)}&pwd={Uri.EscapeDataString(laundry.Password)}&rand={rnd}&lng={cultureCode}&redirect=ritira";
                                _url = url;
                                wVMain.Source = url;
                            }
                        }
                    });
                }
            }
            catch { }
        }

        /// <summary>
        /// Removes the iOS notification subscription made in OnAppearing.
        /// </summary>
        override protected void OnDisappearing()
        {
            try
            {
                base.OnDisappearing();
                if(DeviceInfo.Platform == DevicePlatform.iOS)
                {
                    MessagingCenter.Unsubscribe<object, string>(this, "Notification");
                }
            }
            catch { }
        }

        #endregion OVERRIDE
    }
}
