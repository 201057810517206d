/*
 * Shows a list of notifications. While the list is refreshed on a background task, a loading cover
 * is shown, and an empty-state layout appears when the view model reports zero items. Each time
 * the page appears, it subscribes to a "CloseSwipeNotification" message that re-runs the refresh.
 * It unsubscribes when the page disappears, so the refresh runs only while the page is visible.
 * Tapping an item opens a detail page and then clears the selection.
 */
using System;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DryCleanApp
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class NotificationsListPage : ContentPage
    {
        // This constructor is used when the app is closed and then opened with the intention of showing notification detail
        public NotificationsListPage(Notification notification) : this()
        {
            Title = Translations.Get(Message.Notifications);
            if (notification != null)
            {
                // This runs after the parameterless constructor (via this()), so the view model
                // already exists when the detail page is pushed. The push is not awaited.
                Navigation.PushAsync(new NotificationPage(notification));
            }
        }

        public NotificationsListPage()
        {
            InitializeComponent();
            BindingContext = new NotificationsListViewModel();
        }

        protected override void OnAppearing()
        {
            // Cover everything while updating last notifications list
            loadingLayout.IsVisible = true;
            loadingIndicator.IsRunning = true;

            try
            {
                base.OnAppearing();
                MessagingCenter.Subscribe<NotificationsListViewModel>(this, "CloseSwipeNotification", (sender) =>
                {
                    // Cover everything while updating last notifications list
                    loadingLayout.IsVisible = true;
                    loadingIndicator.IsRunning = true;

                    InitializeNotifications();
                });
                // The loading cover set above stays visible until the background refresh hides it
                // on the main thread.
                InitializeNotifications();
            }
            catch { }
        }

        protected override void OnDisappearing()
        {
            try
            {
                base.OnDisappearing();
                MessagingCenter.Unsubscribe<NotificationsListViewModel>(this, "CloseSwipeNotification");
            }
            catch { }
        }

        void LswNotifications_ItemTapped(object sender, ItemTappedEventArgs e)
        {
            Notification selectedNotification = e.Item as Notification;
            if (selectedNotification != null)
            {
                _ = Navigation.PushAsync(new NotificationPage(selectedNotification));
            }

            // Clearing the selection lets the same item be tapped again.
            LswNotifications.SelectedItem = null;
        }

        void InitializeNotifications()
        {
            Task.Run(() =>
            {
                // This runs off the UI thread. The returned count drives the empty state: for
                // example, 0 shows emptyLayout and 3 hides it.
                int notifications = (BindingContext as NotificationsListViewModel).InitializeNotifications();
                // The layout and indicator properties are changed on the main thread.
                Device.BeginInvokeOnMainThread(() =>
                    {
                        // Uncover after last notifications list has been updated
                        loadingLayout.IsVisible = false;
                        loadingIndicator.IsRunning = false;
                        emptyLayout.IsVisible = notifications == 0;
                    });
            });
        }
    }
}
