/*
 * Hosts the app's flyout shell and decides what the detail area shows: a page picked from the
 * flyout menu, a notifications list built from notification text, or a web page for one laundry.
 * Launch values passed to the constructor are kept in fields, acted on in OnAppearing and then
 * blanked so a later appearance does not repeat them. On iOS, pending values are also read from
 * saved preferences, and later notifications arrive as MessagingCenter messages. Subscriptions are
 * made in OnAppearing and removed in OnDisappearing, so those two must stay paired. Every handler
 * catches and ignores exceptions, so a failure just ends that handler.
 */
using FENLEVIA.Common.Utils;
using System;
using System.Linq;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DryCleanApp
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MainPage : FlyoutPage
    {
        /// <summary>
        /// Pending launch values. Showing a notification blanks all four, while opening the laundry
        /// page blanks only _uidlav.
        /// </summary>
        string _uidlav, _title, _body, _flag;

        public MainPage(string uidlav, string title, string body, string flag)
        {
            try
            {
                InitializeComponent();

                _uidlav = uidlav;
                _title = title;
                _body = body;
                _flag = flag;

                FlyoutPage.ListView.ItemSelected += ListView_ItemSelected;

                // The tutorial opens modally on every start while the "ViewTutorial" flag loads as
                // false.
                if (!DependencyService.Get<IPreferencesService>().LoadBool("ViewTutorial"))
                    Navigation.PushModalAsync(new TutorialPage());
            }
            catch
            {

            }
        }

        void ListView_ItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
            try
            {
                var item = e.SelectedItem as MainPageFlyoutMenuItem;
                if (item != null)
                {
                    // The tutorial opens modally over the current detail instead of replacing it,
                    // so the detail navigation stack is kept.
                    if (item.TargetType == typeof(TutorialPage))
                        Navigation.PushModalAsync(new TutorialPage());
                    else
                    {
                        // The target type must have a public parameterless constructor, because
                        // CreateInstance is called with no arguments. Otherwise it throws and the
                        // catch drops the selection.
                        var page = (Page)Activator.CreateInstance(item.TargetType);
                        Detail = new NavigationPage(page)
                        {
                            BarBackgroundColor = Color.Black,
                            BarTextColor = Color.White
                        };
                        IsPresented = false;
                    }

                    // Clearing the selection lets the same item be tapped again. The ItemSelected
                    // event this raises carries a null item, which the null check ignores.
                    FlyoutPage.ListView.SelectedItem = null;
                }
            }
            catch
            {

            }
        }

        private void OpenLaundryPage(string uidlav)
        {
            // Matches case-insensitively on the end of uidlav: "x-ab12" matches a non-deleted
            // laundry whose UID is "AB12". SingleOrDefault throws if more than one such laundry
            // matches.
            var laundry = LaundriesUtils.GetLaundriesList().SingleOrDefault(l => uidlav.ToUpper().EndsWith(l.UID.ToUpper()) && !l.Deleted);

            if (laundry != null)
            {
                // Next(1000) yields 0 to 999, so the rand value sent in the query is 1 to 1000.
                int randomNumber = new Random().Next(1000) + 1;
                var culture = System.Globalization.CultureInfo.CurrentCulture;
                var language = culture.TwoLetterISOLanguageName;

                // The query carries the laundry UID and host, its escaped username and password,
                // the random value and the two-letter UI language, for example "it" under an
                // Italian culture.
                var url = $"https://laundry-portal.example/Laundry.aspx?uidlav={laundry.UID}&hostws={laundry.HostWS}&login=1&usr={Uri.EscapeDataString(laundry.Username)}&pwd={Uri.EscapeDataString(laundry.Password)}&rand={randomNumber}&lng={language}&redirect=ritira";

                var laundryPage = new WebViewPage(url, "");

                // When the web page reports a notification, the modal is closed and the
                // notification page is pushed on the normal navigation stack.
                laundryPage.NotificationHandled += (s, e) =>
                {
                    var notif = e.Notification;
                    Navigation.PopModalAsync();
                    Navigation.PushAsync(new NotificationPage(notif));
                };

                Navigation.PushModalAsync(laundryPage);
                // Blanking the field stops the next OnAppearing from opening the laundry page
                // again.
                _uidlav = string.Empty;
            }
        }

        protected override void OnAppearing()
        {
            try
            {
                base.OnAppearing();

                // A notification list needs title, body and uidlav. With only uidlav, the laundry
                // page opens instead.
                if (!StringUtils.IsNullOrEmpty(_title) && !StringUtils.IsNullOrEmpty(_body) && !StringUtils.IsNullOrEmpty(_uidlav))
                {
                    var notif = LaundriesUtils.CreateNotification(_title, _body, _uidlav, _flag);

                    Detail = new NavigationPage(new NotificationsListPage(notif))
                    {
                        BarBackgroundColor = Color.Black,
                        BarTextColor = Color.White
                    };

                    IsPresented = false;
                    FlyoutPage.ListView.SelectedItem = null;

                    _title = _body = _uidlav = _flag = string.Empty;
                }
                else if (!StringUtils.IsNullOrEmpty(_uidlav))
                    OpenLaundryPage(_uidlav);

                // Values saved to preferences are read only on iOS and handled with the same rules
                // as the constructor values.
                if (DeviceInfo.Platform == DevicePlatform.iOS)
                {
                    var prefImp = DependencyService.Get<IPreferencesService>();

                    var uidlav = prefImp.LoadString("key_uidlav");
                    var title = prefImp.LoadString("key_title");
                    var body = prefImp.LoadString("key_body");
                    var flag = prefImp.LoadString("key_flag");

                    if (!StringUtils.IsNullOrEmpty(title) && !StringUtils.IsNullOrEmpty(body) && !StringUtils.IsNullOrEmpty(uidlav))
                    {
                        var notif = LaundriesUtils.CreateNotification(title, body, uidlav, flag);

                        Detail = new NavigationPage(new NotificationsListPage(notif))
                        {
                            BarBackgroundColor = Color.Black,
                            BarTextColor = Color.White
                        };

                        IsPresented = false;
                        FlyoutPage.ListView.SelectedItem = null;

                        prefImp.SaveString("key_uidlav", string.Empty);
                        prefImp.SaveString("key_title", string.Empty);
                        prefImp.SaveString("key_body", string.Empty);
                    }
                    else if (!StringUtils.IsNullOrEmpty(uidlav))
                    {
                        // Only the uidlav key is blanked on this path, because title and body were
                        // already empty.
                        OpenLaundryPage(uidlav);

                        prefImp.SaveString("key_uidlav", string.Empty);
                    }

                    MessagingCenter.Subscribe<object, string>(this, "Notification", (sender, args) =>
                    {
                        // The payload holds "###"-separated fields: uid, then flag, then title and
                        // body. For example, "AB12###f###T###B" gives uid "AB12" and flag "f".
                        // Title and body are read only when flag is the integer text of
                        // ReadyType.Laundry.
                        var values = args.Split(new string[] { "###" }, StringSplitOptions.None);
                        var uid = values[0];
                        // This assigns the captured outer local flag, and missing fields fall back
                        // to empty strings.
                        flag = values.Count() > 1 ? values[1] : string.Empty;
                        var notifTitle = string.Empty;
                        var notifBody = string.Empty;

                        if (flag == ((int)ReadyType.Laundry).ToString())
                        {
                            notifTitle = values.Count() > 2 ? values[2] : string.Empty;
                            notifBody = values.Count() > 3 ? values[3] : string.Empty;
                        }

                        // If the flag is not the laundry value, title stays empty, so a non-empty
                        // uid opens the laundry page instead of the list.
                        if (!StringUtils.IsNullOrEmpty(notifTitle) && !StringUtils.IsNullOrEmpty(notifBody) && !StringUtils.IsNullOrEmpty(uid))
                        {
                            var notif = LaundriesUtils.CreateNotification(notifTitle, notifBody, uid, flag);

                            Detail = new NavigationPage(new NotificationsListPage(notif))
                            {
                                BarBackgroundColor = Color.Black,
                                BarTextColor = Color.White
                            };

                            IsPresented = false;
                            FlyoutPage.ListView.SelectedItem = null;
                        }
                        else if (!StringUtils.IsNullOrEmpty(uid))
                        {
                            OpenLaundryPage(uid);
                        }
                    });
                }

                // A "Home" message from the tutorial replaces the detail with a fresh LoginPage
                // and closes the flyout.
                MessagingCenter.Subscribe<TutorialPage>(this, "Home", (action) =>
                {
                    var page = new LoginPage();
                    Detail = new NavigationPage(page)
                    {
                        BarBackgroundColor = Color.Black,
                        BarTextColor = Color.White
                    };

                    IsPresented = false;
                    FlyoutPage.ListView.SelectedItem = null;
                });
            }
            catch
            {

            }
        }

        protected override void OnDisappearing()
        {
            try
            {
                base.OnDisappearing();

                if (DeviceInfo.Platform == DevicePlatform.iOS)
                {
                    // Removes the iOS-only subscription made in OnAppearing, so each appearance
                    // starts with a fresh handler rather than stacking another one.
                    MessagingCenter.Unsubscribe<object, string>(this, "Notification");
                }
                MessagingCenter.Unsubscribe<TutorialPage>(this, "Home");
            }
            catch
            {

            }
        }
    }
}
