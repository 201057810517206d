// Stand-in for the Android host's web view: it loads pages over HTTP(S) with its settings,
// keeps a history, reports to its client as Android's does, answers the DOM queries the app
// evaluates, and lets a person follow a link. Host names resolve through HostResolverRules.
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using Android.Content;
using Android.OS;

namespace Android.Webkit
{
    public enum CacheModes
    {
        Default = -1,
        NoCache = 2,
    }

    public class WebSettings
    {
        bool _supportZoom = true;

        public bool AllowUniversalAccessFromFileURLs { get; set; }
        public bool BuiltInZoomControls { get; set; }
        public bool DisplayZoomControls { get; set; } = true;
        public CacheModes CacheMode { get; set; } = CacheModes.Default;
        public bool JavaScriptEnabled { get; set; }
        public bool DomStorageEnabled { get; set; }
        public bool LoadsImagesAutomatically { get; set; } = true;
        /// <summary>
        /// This stub uses a fixed string, whereas Android builds the default from the device and
        /// WebView version.
        /// </summary>
        public string UserAgentString { get; set; } = "Mozilla/5.0 (Linux; Android 13; wv) AppleWebKit/537.36 (KHTML, like Gecko) Version/4.0 Mobile Safari/537.36";

        public void SetSupportZoom(bool support) => _supportZoom = support;

        public bool SupportZoom() => _supportZoom;
    }

    public class WebViewClient
    {
        public virtual bool ShouldOverrideUrlLoading(WebView view, string url) => false;

        public virtual void OnPageStarted(WebView view, string url)
        {
        }

        public virtual void OnPageFinished(WebView view, string url)
        {
        }

        public virtual void OnReceivedError(WebView view, string description, string failingUrl)
        {
        }
    }

    public class WebView : Android.Views.View
    {
        static int _loading;
        static readonly HttpClient _http = new HttpClient(new SocketsHttpHandler { ConnectCallback = ConnectAsync, PooledConnectionLifetime = TimeSpan.Zero });
        readonly List<string> _history = new List<string>();
        int _index = -1;
        WebViewClient _client = new WebViewClient();

        public WebView(Context context) : base(context)
        {
        }

        /// <summary>Loads in flight in every web view.</summary>
        public static int Loading => Volatile.Read(ref _loading);

        /// <summary>"MAP host address:port" rules, comma separated, like Chromium's host resolver rules.</summary>
        public static string HostResolverRules { get; set; } = Environment.GetEnvironmentVariable("WEBVIEW_HOST_RULES") ?? string.Empty;

        public WebSettings Settings { get; } = new WebSettings();

        public string Url { get; private set; }

        /// <summary>The HTML of the page shown.</summary>
        public string Document { get; private set; }

        public void SetWebViewClient(WebViewClient client) => _client = client;

        public void LoadUrl(string url)
        {
            if (_index < _history.Count - 1) _history.RemoveRange(_index + 1, _history.Count - _index - 1);
            _history.Add(url);
            _index = _history.Count - 1;
            Load(url);
        }

        public bool CanGoBack() => _index > 0;

        public void GoBack()
        {
            if (!CanGoBack()) return;
            _index--;
            Load(_history[_index]);
        }

        /// <summary>The person taps the link with this text on the page shown.</summary>
        public bool ClickLink(string text)
        {
            var match = Regex.Match(Document ?? string.Empty, "<a\\s[^>]*href=\"([^\"]*)\"[^>]*>\\s*" + Regex.Escape(WebUtility.HtmlEncode(text)) + "\\s*</a>", RegexOptions.IgnoreCase);
            if (!match.Success) return false;
            var url = new Uri(new Uri(Url), WebUtility.HtmlDecode(match.Groups[1].Value)).ToString();
            if (!_client.ShouldOverrideUrlLoading(this, url)) LoadUrl(url);
            return true;
        }

        /// <summary>Answers on the main thread with the result as a JSON value, as Android does.</summary>
        public void EvaluateJavascript(string script, Action<string> callback)
        {
            var document = Document;
            Looper.MainLooper.Post(() => callback(Evaluate(script, document)));
        }

        static string Evaluate(string script, string document)
        {
            // Only a script of the form document.getElementsByTagName('tag')[n].innerHTML is
            // answered, by matching the page text with regular expressions. Any other script gives
            // "null" in this stub, whereas Android runs the JavaScript.
            var query = Regex.Match(script.Trim(), @"^document\.getElementsByTagName\('(\w+)'\)\[(\d+)\]\.innerHTML;?$");
            if (!query.Success || document == null) return "null";
            var html = InnerHtml(document, query.Groups[1].Value, int.Parse(query.Groups[2].Value));
            if (html == null) return "null";
            return JsonSerializer.Serialize(html, new JsonSerializerOptions { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping }).Replace("<", "\\u003C");
        }

        static string InnerHtml(string document, string tag, int index)
        {
            var open = new Regex("<" + tag + "(\\s[^>]*)?>", RegexOptions.IgnoreCase);
            var tags = new Regex("<(/?)" + tag + "(\\s[^>]*)?>", RegexOptions.IgnoreCase);
            var matches = open.Matches(document);
            if (index >= matches.Count)
                return tag.Equals("html", StringComparison.OrdinalIgnoreCase) && index == 0 ? "<head></head><body>" + document + "</body>" : null;
            int start = matches[index].Index + matches[index].Length, depth = 1;
            for (var m = tags.Match(document, start); m.Success; m = m.NextMatch())
            {
                depth += m.Groups[1].Value == "/" ? -1 : 1;
                if (depth == 0) return document.Substring(start, m.Index - start);
            }
            return document.Substring(start);
        }

        void Load(string url)
        {
            Interlocked.Increment(ref _loading);
            Url = url;
            // Of the settings, only the user agent and NoCache reach the request.
            // JavaScriptEnabled and the others change nothing in this stub, and no page resources
            // such as images or scripts are fetched.
            var userAgent = Settings.UserAgentString;
            var noCache = Settings.CacheMode == CacheModes.NoCache;
            Looper.MainLooper.Post(() =>
            {
                _client.OnPageStarted(this, url);
                Task.Run(async () =>
                {
                    string document, error = null;
                    try
                    {
                        var request = new HttpRequestMessage(HttpMethod.Get, url);
                        request.Headers.TryAddWithoutValidation("User-Agent", userAgent);
                        if (noCache) request.Headers.TryAddWithoutValidation("Cache-Control", "no-cache");
                        // An HTTP error status is not reported in this stub: its body becomes the
                        // page and only OnPageFinished follows, whereas Android also calls
                        // OnReceivedHttpError.
                        using (var response = await _http.SendAsync(request))
                            document = await response.Content.ReadAsStringAsync();
                    }
                    catch (Exception ex)
                    {
                        error = ErrorCode(ex);
                        document = "<html><head><title>Webpage not available</title></head><body><p>The webpage at " + WebUtility.HtmlEncode(url) + " could not be loaded because:</p><p>" + error + "</p></body></html>";
                    }
                    Looper.MainLooper.Post(() =>
                    {
                        try
                        {
                            if (Url != url) return; // another load took over
                            Document = document;
                            if (error != null) _client.OnReceivedError(this, error, url);
                            _client.OnPageFinished(this, url);
                        }
                        finally
                        {
                            Interlocked.Decrement(ref _loading);
                        }
                    });
                });
            });
        }

        static string ErrorCode(Exception ex)
        {
            for (var inner = ex; inner != null; inner = inner.InnerException)
            {
                if (inner is SocketException socket)
                    return socket.SocketErrorCode == SocketError.ConnectionRefused ? "net::ERR_CONNECTION_REFUSED" : socket.SocketErrorCode == SocketError.HostNotFound || socket.SocketErrorCode == SocketError.TryAgain ? "net::ERR_NAME_NOT_RESOLVED" : "net::ERR_CONNECTION_FAILED";
                if (inner is System.Security.Authentication.AuthenticationException) return "net::ERR_CERT_AUTHORITY_INVALID";
            }
            return "net::ERR_FAILED";
        }

        static async ValueTask<System.IO.Stream> ConnectAsync(SocketsHttpConnectionContext context, CancellationToken cancellationToken)
        {
            string host = context.DnsEndPoint.Host;
            int port = context.DnsEndPoint.Port;
            foreach (var rule in HostResolverRules.Split(',', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries))
            {
                var parts = rule.Split(' ', StringSplitOptions.RemoveEmptyEntries);
                if (parts.Length == 3 && parts[0] == "MAP" && string.Equals(parts[1], host, StringComparison.OrdinalIgnoreCase))
                {
                    var target = parts[2].Split(':');
                    host = target[0];
                    if (target.Length > 1) port = int.Parse(target[1]);
                    break;
                }
            }
            var socket = new Socket(SocketType.Stream, ProtocolType.Tcp) { NoDelay = true };
            try
            {
                await socket.ConnectAsync(host, port, cancellationToken);
                return new NetworkStream(socket, true);
            }
            catch
            {
                socket.Dispose();
                throw;
            }
        }
    }
}
