// Stand-in for ZXing.Net.Mobile's Forms views. The scanner view is the device's camera: it
// offers its resolutions to the page's selector when it starts scanning, and a run hands it a
// scanned text through RaiseScanResult. The barcode image view encodes its value with ZXing.Net.
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;
using ZXing.Common;
using ZXing.Mobile;

namespace ZXing.Mobile
{
    public class CameraResolution
    {
        public int Width { get; set; }

        public int Height { get; set; }

        public override string ToString() => Width + "x" + Height;
    }

    public delegate CameraResolution CameraResolutionSelectorDelegate(List<CameraResolution> availableResolutions);

    public class MobileBarcodeScanningOptions
    {
        public CameraResolutionSelectorDelegate CameraResolutionSelector { get; set; }
    }
}

namespace ZXing.Net.Mobile.Forms
{
    public delegate void ScanResultDelegate(Result result);

    public class ZXingScannerView : View
    {
        public static readonly BindableProperty IsScanningProperty = BindableProperty.Create(nameof(IsScanning), typeof(bool), typeof(ZXingScannerView), false);
        public static readonly BindableProperty IsAnalyzingProperty = BindableProperty.Create(nameof(IsAnalyzing), typeof(bool), typeof(ZXingScannerView), true);
        public static readonly BindableProperty OptionsProperty = BindableProperty.Create(nameof(Options), typeof(MobileBarcodeScanningOptions), typeof(ZXingScannerView));

        /// <summary>The resolutions the stand-in camera offers, as cameras list them (long side first).</summary>
        public static List<CameraResolution> AvailableResolutions { get; } = new List<CameraResolution>
        {
            new CameraResolution { Width = 640, Height = 480 },
            new CameraResolution { Width = 1280, Height = 720 },
            new CameraResolution { Width = 1600, Height = 1200 },
            new CameraResolution { Width = 1920, Height = 1080 },
            new CameraResolution { Width = 2160, Height = 1080 },
        };

        public event ScanResultDelegate OnScanResult;

        public bool IsScanning
        {
            get { return (bool)GetValue(IsScanningProperty); }
            set { SetValue(IsScanningProperty, value); }
        }

        public bool IsAnalyzing
        {
            get { return (bool)GetValue(IsAnalyzingProperty); }
            set { SetValue(IsAnalyzingProperty, value); }
        }

        public MobileBarcodeScanningOptions Options
        {
            get { return (MobileBarcodeScanningOptions)GetValue(OptionsProperty); }
            set { SetValue(OptionsProperty, value); }
        }

        /// <summary>The resolution the camera runs at, chosen when it starts.</summary>
        public CameraResolution CameraResolution { get; private set; }

        protected override void OnPropertyChanged(string propertyName = null)
        {
            base.OnPropertyChanged(propertyName);
            if ((propertyName == nameof(IsScanning) || propertyName == nameof(Options)) && IsScanning)
                CameraResolution = Options?.CameraResolutionSelector?.Invoke(AvailableResolutions.ToList()) ?? AvailableResolutions.Last();
        }

        /// <summary>The camera read a code; it is reported while scanning and analyzing.</summary>
        public void RaiseScanResult(Result result)
        {
            if (IsScanning && IsAnalyzing) OnScanResult?.Invoke(result);
        }
    }

    public class ZXingDefaultOverlay : Grid
    {
        public static readonly BindableProperty ShowFlashButtonProperty = BindableProperty.Create(nameof(ShowFlashButton), typeof(bool), typeof(ZXingDefaultOverlay), false);

        public bool ShowFlashButton
        {
            get { return (bool)GetValue(ShowFlashButtonProperty); }
            set { SetValue(ShowFlashButtonProperty, value); }
        }
    }

    public class ZXingBarcodeImageView : Image
    {
        public static readonly BindableProperty BarcodeFormatProperty = BindableProperty.Create(nameof(BarcodeFormat), typeof(BarcodeFormat), typeof(ZXingBarcodeImageView), BarcodeFormat.QR_CODE, propertyChanged: Encode);
        public static readonly BindableProperty BarcodeValueProperty = BindableProperty.Create(nameof(BarcodeValue), typeof(string), typeof(ZXingBarcodeImageView), string.Empty, propertyChanged: Encode);
        public static readonly BindableProperty BarcodeOptionsProperty = BindableProperty.Create(nameof(BarcodeOptions), typeof(EncodingOptions), typeof(ZXingBarcodeImageView), new EncodingOptions { Width = 300, Height = 300 }, propertyChanged: Encode);

        public BarcodeFormat BarcodeFormat
        {
            get { return (BarcodeFormat)GetValue(BarcodeFormatProperty); }
            set { SetValue(BarcodeFormatProperty, value); }
        }

        public string BarcodeValue
        {
            get { return (string)GetValue(BarcodeValueProperty); }
            set { SetValue(BarcodeValueProperty, value); }
        }

        public EncodingOptions BarcodeOptions
        {
            get { return (EncodingOptions)GetValue(BarcodeOptionsProperty); }
            set { SetValue(BarcodeOptionsProperty, value); }
        }

        /// <summary>The modules of the barcode shown; null without a value.</summary>
        public BitMatrix Matrix { get; private set; }

        static void Encode(BindableObject bindable, object oldValue, object newValue)
        {
            var view = (ZXingBarcodeImageView)bindable;
            // This stub never sets the Image's Source and only keeps the encoded modules in
            // Matrix, whereas the library's view draws the barcode as the image it shows.
            view.Matrix = string.IsNullOrEmpty(view.BarcodeValue) ? null
                : new MultiFormatWriter().encode(view.BarcodeValue, view.BarcodeFormat, view.BarcodeOptions.Width, view.BarcodeOptions.Height, view.BarcodeOptions.Hints);
        }
    }
}

namespace ZXing.Net.Mobile.Forms.Android
{
    public static class Platform
    {
        /// <summary>
        /// Does nothing in this stub, whereas the library's Init registers the platform renderers
        /// for the Forms scanner views.
        /// </summary>
        public static void Init()
        {
        }
    }
}

namespace ZXing.Net.Mobile.Android
{
    public static class PermissionsHandler
    {
        /// <summary>
        /// Ignores the results in this stub, whereas the library's handler passes them on so its
        /// pending camera permission request can complete.
        /// </summary>
        public static void OnRequestPermissionsResult(int requestCode, string[] permissions, global::Android.Content.PM.Permission[] grantResults)
        {
        }
    }
}
