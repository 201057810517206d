/*
 * Registers an Android renderer for the shared CustomWebView element. When an element is attached,
 * it sets up the native WebView: zoom and zoom controls off, a hardware layer, no HTTP cache,
 * JavaScript and DOM storage on, and a fixed mobile Chrome user-agent string.
 */
using Android.Content;
using Android.Graphics;
using Android.Views;
using Android.Webkit;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

[assembly: ExportRenderer(typeof(DryCleanApp.Renderers.CustomWebView), typeof(DryCleanApp.Droid.CustomWebViewRenderer))]

namespace DryCleanApp.Droid
{
	public class CustomWebViewRenderer : WebViewRenderer
	{
		public CustomWebViewRenderer(Context context) : base(context)
		{

		}

		protected override void OnElementChanged(ElementChangedEventArgs<Xamarin.Forms.WebView> e)
		{
			base.OnElementChanged(e);

			// The settings are applied only when an element is attached. On detach NewElement is
			// null and Control is left as it is.
			if (e.NewElement != null)
			{
				Control.Settings.AllowUniversalAccessFromFileURLs = false;
				Control.Settings.SetSupportZoom(false);
				Control.Settings.BuiltInZoomControls = false;
				Control.Settings.DisplayZoomControls = false;
				SetLayerType(LayerType.Hardware, null);
				// NoCache sends every page and resource load to the network instead of reusing
				// cached copies.
				Control.Settings.CacheMode = CacheModes.NoCache;
				Control.Settings.JavaScriptEnabled = true;
				Control.Settings.DomStorageEnabled = true;
				Control.Settings.LoadsImagesAutomatically = true;
				Control.Settings.UserAgentString = "Mozilla/5.0 (Linux; Android 9; Realme) AppleWebKit/537.36 (KHTML, like Gecko) Chrome/70.0.3538.110 Mobile Safari/537.36";
			}
		}
	}
}
