// Stand-in for the app's web service (DryCleanAppService.svc) and the laundry web portal (laundry-portal.example).
// Portal side: small HTML pages with the <meta> commands the app reads, computed from the laundries table.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Http;
using static System.Net.WebUtility;

namespace LaundryServer
{
    internal sealed class Portal
    {
        private readonly IReadOnlyList<LaundryRecord> _laundries;

        public Portal(IReadOnlyList<LaundryRecord> laundries) => _laundries = laundries;

        public Task HandleAsync(HttpContext context)
        {
            IQueryCollection q = context.Request.Query;
            string path = context.Request.Path.Value ?? "";
            string html = !HttpMethods.IsGet(context.Request.Method) ? null : path.ToLowerInvariant() switch
            {
                "/attivazione.aspx" => Activation(q["qr"].ToString()),
                "/laundry.aspx" => LaundryPage(q),
                "/payment.aspx" => Payment(q),
                "/vivapayments/checkout.aspx" => CardCheckout(q),
                _ => null,
            };
            context.Response.StatusCode = html == null ? 404 : 200;
            context.Response.ContentType = "text/html; charset=utf-8";
            return context.Response.WriteAsync(html ?? Page("Server Error", "", $"<p>Server Error: '{HtmlEncode(path)}' cannot be found.</p>"));
        }

        private static string Page(string title, string metas, string body) =>
            $"<!DOCTYPE html>\n<html>\n<head>\n<meta charset=\"utf-8\">\n<title>{HtmlEncode(title)}</title>\n{metas}</head>\n"
            + $"<body>\n<h1>{HtmlEncode(title)}</h1>\n{body}\n</body>\n</html>\n";

        private static string Meta(string name, string content) => $"<meta name=\"{name}\" content=\"{HtmlEncode(content)}\">\n";

        private static string Link(string href, string text) => $"<p><a href=\"{HtmlEncode(href)}\">{HtmlEncode(text)}</a></p>\n";

        private static string Query(LaundryRecord l, bool host, params string[] more) =>
            $"uidlav={Uri.EscapeDataString(l.Uid)}" + (host ? $"&hostws={Uri.EscapeDataString(l.HostWS)}" : "")
            + $"&usr={Uri.EscapeDataString(l.Username)}&pwd={Uri.EscapeDataString(l.Password)}" + string.Concat(more.Select(m => "&" + m));

        private static bool Same(string a, string b) => string.Equals(a?.Trim(), b?.Trim(), StringComparison.OrdinalIgnoreCase);

        /// <summary>The laundry named by uidlav whose usr/pwd match (and hostws, when given or required), or null.</summary>
        private LaundryRecord Login(IQueryCollection q, bool requireHost) => _laundries.FirstOrDefault(l =>
            Same(l.Uid, q["uidlav"]) && l.Username == q["usr"] && l.Password == q["pwd"]
            && ((!requireHost && string.IsNullOrEmpty(q["hostws"])) || Same(l.HostWS, q["hostws"])));

        private static string OpenLogin() => Page("Login", Meta("OPEN-LOGIN", ""), "<p>The credentials were not accepted. Please log in again.</p>");

        private string Activation(string qr)
        {
            LaundryRecord l = qr.Length < 36 ? null : _laundries.FirstOrDefault(x => Same(x.ActivationCode, qr.Substring(0, 36)));
            return l == null ? Page("Activation failed", "", "<p>Activation failed: the code is not valid.</p>")
                : Page("Activation " + l.Name, Meta("SAVE-AUTH", $"{l.Uid};{l.Name};{l.HostWS};{l.Username};{l.Password}"),
                    $"<p>{HtmlEncode(l.Name)} has been added to your laundries.</p>");
        }

        private string LaundryPage(IQueryCollection q)
        {
            LaundryRecord l = Login(q, requireHost: true);
            if (l == null)
                return OpenLogin();
            string section = q["redirect"].ToString();
            return Page(l.Name, Meta("SAVE-QRCODE", l.CustomerCode), $"<p>Welcome, customer {HtmlEncode(l.CustomerCode)}.</p>\n"
                + (section.Length > 0 ? $"<p>Section: {HtmlEncode(section)}</p>\n" : "")
                + Link("Payment.aspx?" + Query(l, false, "method=paypal"), "Pay with PayPal")
                + Link("Payment.aspx?" + Query(l, false, "method=vivawallet"), "Pay with Viva Wallet")
                + Link("vivapayments/Checkout.aspx?" + Query(l, true), "Pay by card"));
        }

        private string Payment(IQueryCollection q)
        {
            LaundryRecord l = Login(q, requireHost: false);
            string method = q["method"].ToString().ToLowerInvariant();
            if (l == null)
                return OpenLogin();
            if (method != "paypal" && method != "vivawallet")
                return Page("Payment", "", "<p>Unknown payment method.</p>");
            string site = method == "paypal" ? "PayPal" : "Viva Wallet";
            string url = $"https://www.{method}.example/checkout?uid={Uri.EscapeDataString(l.Uid)}&customer={Uri.EscapeDataString(l.CustomerCode)}";
            return Page(site, Meta(method.ToUpperInvariant() + "-REDIRECT", url), $"<p>Redirecting to {site}...</p>");
        }

        private string CardCheckout(IQueryCollection q)
        {
            LaundryRecord l = Login(q, requireHost: false);
            return l == null ? OpenLogin() : Page("Card payment - " + l.Name, "",
                $"<p>Card payment for customer {HtmlEncode(l.CustomerCode)}.</p>\n" + Link("/Laundry.aspx?" + Query(l, true, "login=1"), "Back to " + l.Name));
        }
    }
}
