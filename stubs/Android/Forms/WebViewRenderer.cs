// Stand-in for the Xamarin.Forms Android renderers: the renderer base and the web view's
// renderer, which drives the Android web view stand-in from the Forms WebView as Android's does.
using System.ComponentModel;
using System.Threading.Tasks;
using Android.Content;
using AWebView = Android.Webkit.WebView;

[assembly: Xamarin.Forms.ExportRenderer(typeof(Xamarin.Forms.WebView), typeof(Xamarin.Forms.Platform.Android.WebViewRenderer))]

namespace Xamarin.Forms
{
    [System.AttributeUsage(System.AttributeTargets.Assembly, AllowMultiple = true)]
    public sealed class ExportRendererAttribute : HandlerAttribute
    {
        public ExportRendererAttribute(System.Type handler, System.Type target) : base(handler, target)
        {
        }
    }
}

namespace Xamarin.Forms.Platform.Android
{
    public class ElementChangedEventArgs<TElement> : System.EventArgs where TElement : Element
    {
        public ElementChangedEventArgs(TElement oldElement, TElement newElement)
        {
            OldElement = oldElement;
            NewElement = newElement;
        }

        public TElement OldElement { get; }

        public TElement NewElement { get; }
    }

    public abstract class ViewRenderer<TView, TNativeView> : global::Android.Views.View, IVisualElementRenderer
        where TView : View
        where TNativeView : global::Android.Views.View
    {
        protected ViewRenderer(Context context) : base(context)
        {
        }

        public TView Element { get; private set; }

        public TNativeView Control { get; private set; }

        VisualElement IVisualElementRenderer.Element => Element;

        public void SetElement(VisualElement element)
        {
            var oldElement = Element;
            Element = (TView)element;
            OnElementChanged(new ElementChangedEventArgs<TView>(oldElement, Element));
        }

        protected virtual void OnElementChanged(ElementChangedEventArgs<TView> e)
        {
        }

        /// <summary>
        /// This stub only stores the control, while Xamarin.Forms also adds it to the renderer's
        /// view hierarchy.
        /// </summary>
        protected void SetNativeControl(TNativeView control) => Control = control;
    }

    public class WebViewRenderer : ViewRenderer<WebView, AWebView>, IWebViewDelegate
    {
        WebNavigationEvent _eventState = WebNavigationEvent.NewPage;

        public WebViewRenderer(Context context) : base(context)
        {
        }

        IWebViewController ElementController => Element;

        protected override void OnElementChanged(ElementChangedEventArgs<WebView> e)
        {
            base.OnElementChanged(e);
            if (e.OldElement != null)
            {
                e.OldElement.PropertyChanged -= OnElementPropertyChanged;
                ((IWebViewController)e.OldElement).EvaluateJavaScriptRequested -= OnEvaluateJavaScriptRequested;
                ((IWebViewController)e.OldElement).GoBackRequested -= OnGoBackRequested;
            }
            if (e.NewElement != null)
            {
                if (Control == null)
                {
                    var webView = new AWebView(Context);
                    webView.SetWebViewClient(new FormsWebViewClient(this));
                    SetNativeControl(webView);
                }
                e.NewElement.PropertyChanged += OnElementPropertyChanged;
                ElementController.EvaluateJavaScriptRequested += OnEvaluateJavaScriptRequested;
                ElementController.GoBackRequested += OnGoBackRequested;
                Element.Source?.Load(this);
            }
        }

        void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == WebView.SourceProperty.PropertyName)
                Element.Source?.Load(this);
        }

        public void LoadUrl(string url)
        {
            if (SendNavigatingCanceled(url)) return;
            _eventState = WebNavigationEvent.NewPage;
            Control.LoadUrl(url);
        }

        /// <summary>
        /// Nothing is loaded in this stub, unlike Xamarin.Forms, which hands the HTML and base URL
        /// to the Android web view, so an HtmlWebViewSource leaves the page as it was.
        /// </summary>
        public void LoadHtml(string html, string baseUrl)
        {
        }

        bool SendNavigatingCanceled(string url)
        {
            var args = new WebNavigatingEventArgs(_eventState, new UrlWebViewSource { Url = url }, url);
            ElementController.SendNavigating(args);
            return args.Cancel;
        }

        Task<string> OnEvaluateJavaScriptRequested(string script)
        {
            var result = new TaskCompletionSource<string>();
            Control.EvaluateJavascript(script, value => result.TrySetResult(value));
            return result.Task;
        }

        void OnGoBackRequested(object sender, System.EventArgs e)
        {
            if (!Control.CanGoBack()) return;
            _eventState = WebNavigationEvent.Back;
            Control.GoBack();
        }

        class FormsWebViewClient : global::Android.Webkit.WebViewClient
        {
            readonly WebViewRenderer _renderer;
            WebNavigationResult _result = WebNavigationResult.Success;

            public FormsWebViewClient(WebViewRenderer renderer) { _renderer = renderer; }

            public override bool ShouldOverrideUrlLoading(AWebView view, string url)
            {
                _renderer._eventState = WebNavigationEvent.NewPage;
                return _renderer.SendNavigatingCanceled(url);
            }

            public override void OnPageStarted(AWebView view, string url) => _result = WebNavigationResult.Success;

            public override void OnReceivedError(AWebView view, string description, string failingUrl) => _result = WebNavigationResult.Failure;

            public override void OnPageFinished(AWebView view, string url)
            {
                _renderer.ElementController.CanGoBack = view.CanGoBack();
                _renderer.ElementController.SendNavigated(new WebNavigatedEventArgs(_renderer._eventState, new UrlWebViewSource { Url = url }, url, _result));
            }
        }
    }
}
