/*
 * Shows a modal barcode scanner and reports its outcome through OnScanCompleted. The constructor
 * gives the scanner a camera-resolution selector matched to the screen's shape. When a scan
 * arrives, scanning stops and the text is checked as a GUID. On success the modal closes and
 * subscribers get the full text with Valid true. Otherwise an alert is shown, then the modal
 * closes and subscribers get an empty code with Valid false.
 */
using Xamarin.Essentials;

namespace DryCleanApp
{
    using FENLEVIA.Common.Utils;
    using System;
    using System.Linq;
    using Xamarin.Forms;
    using Xamarin.Forms.Xaml;
    using ZXing;
    using ZXing.Mobile;

    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ScanPage : ContentPage
    {
        public event EventHandler<ScanCompletedEventArgs> OnScanCompleted;
        public ScanPage()
        {
            InitializeComponent();
            try
            {
                ScanView.Options = new MobileBarcodeScanningOptions
                {
                    CameraResolutionSelector = (availableResolutions) =>
                    {
                        var display         = DeviceDisplay.MainDisplayInfo;
                        // In portrait the display's Height is taken as the width, so targetRatio
                        // is long side over short side, matching landscape camera sizes: a
                        // 1080x1920 portrait screen gives 1920/1080 ≈ 1.78.
                        var screenWidth     = display.Orientation == DisplayOrientation.Portrait ? DeviceDisplay.MainDisplayInfo.Height : DeviceDisplay.MainDisplayInfo.Width;
                        var screenHeight    = display.Orientation == DisplayOrientation.Portrait ? DeviceDisplay.MainDisplayInfo.Width : DeviceDisplay.MainDisplayInfo.Height;
                        var targetRatio     = screenWidth / screenHeight;
                        var targetHeight    = screenWidth;
                        // Resolutions are ranked by closeness of aspect ratio, and ties are broken
                        // by height nearest targetHeight (1920 above). An empty list yields null.
                        var result          = availableResolutions
                                                                .OrderBy(resolution => Math.Abs((double)resolution.Width / resolution.Height - targetRatio))
                                                                .ThenBy(resolution => Math.Abs(resolution.Height - targetHeight))
                                                                .FirstOrDefault();
                        return result;
                    }
                };
            }
            catch { }
        }
        private void BackToHome(bool alert, string message)
        {
            // Re-entered from the alert's ContinueWith with alert false, so the parameterless
            // BackToHome also runs on the main thread.
            Device.BeginInvokeOnMainThread(() =>
            {
                this.HandleError(true, () =>
                {
                    if (alert)
                    {
                        DisplayAlert(string.Empty, message, "OK").ContinueWith(answered => BackToHome(false, message));
                    }
                    else
                    {
                        this.BackToHome();
                    }
                 });
            });
        }
        private void BackToHome()
        {
            Navigation.PopModalAsync(true);

            OnScanCompleted?.Invoke(this, new ScanCompletedEventArgs { Code = "", Valid = false });
        }
        /// <summary>
        /// Runs the action and swallows any exception; with showError set it still tries to close
        /// the modal.
        /// </summary>
        private void HandleError(bool showError, Action action) 
        {
            try 
            {
                action.Invoke(); 
            } 
            catch 
            { 
                if (showError) Navigation.PopModalAsync(true);
            }
        }
        private void ScanView_OnScanResult(Result result)
        {
            try
            {
                // Scanning and analysis stop before the result is handled, so later frames should
                // not start another close.
                ScanView.IsScanning = false;
                ScanView.IsAnalyzing = false;

                if (result != null && !StringUtils.IsNullOrEmpty(result.Text))
                {
                    // A hyphenated GUID is 36 characters, so this accepts text that starts with a
                    // GUID, even with more after it.
                    if (Guid.TryParse(StringUtils.Left(result.Text, 36), out Guid id))
                    {
                        Device.BeginInvokeOnMainThread(() =>
                        {
                            HandleError(true, () =>
                            {
                                Navigation.PopModalAsync(true);

                                OnScanCompleted?.Invoke(this, new ScanCompletedEventArgs { Code = result.Text, Valid = true });
                            });
                        });
                    }
                    else
                    {
                        BackToHome(true, Translations.Get(Message.WrongCode));
                    }
                }
            }
            catch { }
        }
        /// <summary>
        /// Closes the scanner without raising OnScanCompleted, so subscribers hear nothing on this
        /// path.
        /// </summary>
        private void TapGestureRecognizer_Tapped(object sender, EventArgs e)
        {
            try
            {
                Device.BeginInvokeOnMainThread(() =>
                {
                    Navigation.PopModalAsync(true);
                });
            }
            catch { }
        }

    }

    /// <summary>
    /// Code is the full scanned text when Valid is true, and empty when false.
    /// </summary>
    public class ScanCompletedEventArgs
    {
        public string Code { get; set; }
        public bool Valid { get; set; }
    }
}
