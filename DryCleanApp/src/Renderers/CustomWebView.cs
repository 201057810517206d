/*
 * Subclasses WebView without adding members; its constructor does nothing beyond the base one.
 */
using Xamarin.Forms;

namespace DryCleanApp.Renderers
{
    public class CustomWebView : WebView
    {
        public CustomWebView()
        {
        }
    }
}
