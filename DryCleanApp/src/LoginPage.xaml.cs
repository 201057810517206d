/*
 * Binds the page to a LaundryViewModel and reloads its laundries each time the page appears. While
 * the page is shown, it listens for MessagingCenter messages sent by Laundry objects. Those
 * messages push a scan page, open a modal web view, reload the list, or show a QR code popup. The
 * modal web view is swapped for a notification page when it reports a notification. OnDisappearing
 * removes every subscription, so the handlers are active only while the page is visible.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using ZXing.Net.Mobile.Forms;

namespace DryCleanApp
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LoginPage : ContentPage
    {

        public LoginPage()
        {
            InitializeComponent();
            // OnAppearing casts BindingContext back to LaundryViewModel, so it must be set here
            // first.
            this.BindingContext = new LaundryViewModel();
        }

        protected override void OnAppearing()
        {
            // Any exception is swallowed, so if an early step throws, the later subscriptions are
            // skipped silently.
            try
            {
                base.OnAppearing();
                (this.BindingContext as LaundryViewModel).InitializeLaundries();

                MessagingCenter.Subscribe<Laundry>(this, "ScanCode", (sender) => 
                {
                    Navigation.PushAsync(new BeforeScanPage(), true);
                });

                MessagingCenter.Subscribe<Laundry,string>(this, "LoadPage", (sender,args) =>
                {
                    var page = new WebViewPage(args,"");
                    page.NotificationHandled += (s, e) => 
                    {
                        Notification not = e.Notification;
                        // The modal web view is closed before the notification page goes onto the
                        // normal navigation stack.
                        Navigation.PopModalAsync(true);
                        Navigation.PushAsync(new NotificationPage(not));
                    };
                    Navigation.PushModalAsync(page, true);
                });

                MessagingCenter.Subscribe<Laundry>(this, "CloseSwipe", (sender) =>
                {
                    ((this.BindingContext) as LaundryViewModel).InitializeLaundries();
                    
                });

                MessagingCenter.Subscribe<Laundry, string>(this, "OpenPopup", (sender, args) =>
                {
                    PopupQrCode.IsVisible = true;
                    // The message's string argument becomes the content of the QR code shown in
                    // the popup.
                    QrCodeView.BarcodeValue = args;
                });
            }
            catch
            {
                //nothing
            }
        }

        protected override void OnDisappearing()
        {
            try
            {
                base.OnDisappearing();
                // Names and sender/argument types must match the Subscribe calls exactly, or the
                // handler stays registered.
                MessagingCenter.Unsubscribe<Laundry>(this, "ScanCode");
                MessagingCenter.Unsubscribe<Laundry, string>(this, "LoadPage");
                MessagingCenter.Unsubscribe<Laundry>(this, "CloseSwipe");
                MessagingCenter.Unsubscribe<Laundry,string>(this, "OpenPopup");
            }
            catch
            {
                //nothing
            }
        }

        private  void Button_Clicked(object sender, EventArgs e)
        {
            // Hides the QR popup that the OpenPopup message made visible.
            PopupQrCode.IsVisible = false;
        }
    }
}
