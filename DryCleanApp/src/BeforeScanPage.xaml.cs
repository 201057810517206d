/*
 * Drives a scan-then-register flow: the continue button opens a scan page modally, and its
 * completion handler either calls PopToRootAsync for an invalid scan or opens a web view page
 * modally with the scanned code.
 */
using DryCleanApp.Service;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DryCleanApp
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BeforeScanPage : ContentPage
    {
        public BeforeScanPage()
        {
            InitializeComponent();

            BindingContext = new BeforeScanViewModel();
        }

        private void BtnContinue_Clicked(object sender, EventArgs e)
        {
            try
            {
                ScanPage Scan = new ScanPage();

                // The handler is attached before the scan page is pushed, so a completion raised
                // once it appears is still handled.
                Scan.OnScanCompleted += (childSender, childArgs) =>
                {
                    // Navigation and loader visibility are UI changes, so they run on the main
                    // thread.
                    Device.BeginInvokeOnMainThread(() =>
                    {
                        if (childArgs.Valid == false)
                        {
                            Navigation.PopToRootAsync(true);
                            return;
                        }

                        StackLoader.IsVisible = true;

                        WebViewPage register = new WebViewPage(string.Empty, childArgs.Code);

                        // A finished registration also calls PopToRootAsync.
                        register.LaundryRegistered += (s, a) =>
                        {
                            Navigation.PopToRootAsync(true);

                            return;
                        };

                        Navigation.PushModalAsync(register, true);

                        StackLoader.IsVisible = false;

                        return;
                    });
                };

                Navigation.PushModalAsync(Scan, true);
            }
            catch
            {
                
            }
        }
    }
}
