// Stand-in for the app's web service (DryCleanAppService.svc) and the laundry web portal (laundry-portal.example).
// SOAP 1.1 side: bodies read and written with DryCleanApp.Service's data contracts; state in memory.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Text;
using System.Threading.Tasks;
using System.Xml;
using DryCleanApp.Service;
using Microsoft.AspNetCore.Http;

namespace LaundryServer
{
    internal sealed class SoapService
    {
        private const string Soap = "http://schemas.xmlsoap.org/soap/envelope/", Tempuri = "http://tempuri.org/";
        private readonly IReadOnlyList<LaundryRecord> _laundries;
        private readonly Dictionary<string, (Type Request, Type Result, Func<object, object> Run)> _ops;
        private readonly object _lock = new object();
        // laundry UID -> the registered devices of its customer account, by push token
        private readonly Dictionary<string, Dictionary<string, DeviceInfoRequest>> _devices = new(StringComparer.OrdinalIgnoreCase);
        private readonly List<Notification> _notifications = new();

        public SoapService(IReadOnlyList<LaundryRecord> laundries)
        {
            _laundries = laundries;
            _ops = new()
            {
                ["UpdateDeviceInfo"] = (typeof(DeviceInfoRequest), typeof(Response), r => UpdateDeviceInfo((DeviceInfoRequest)r)),
                ["SendNotification"] = (typeof(NotificationRequest), typeof(NotificationResult), r => SendNotification((NotificationRequest)r)),
                ["GetNotifications"] = (typeof(NotificationRequest), typeof(Notifications), r => GetNotifications((NotificationRequest)r)),
                ["CancelNotification"] = (typeof(Notification), typeof(CancelNotificationResult), r => CancelNotification((Notification)r)),
            };
        }

        public async Task HandleAsync(HttpContext context)
        {
            string action = context.Request.Headers["SOAPAction"].ToString().Trim('"');
            string name = action.StartsWith(Tempuri + "IDryCleanAppService/") ? action.Substring(action.LastIndexOf('/') + 1) : "";
            var body = new MemoryStream();
            await context.Request.Body.CopyToAsync(body);
            body.Position = 0;
            byte[] reply;
            try
            {
                if (!_ops.TryGetValue(name, out var op))
                    throw new InvalidDataException($"The action '{action}' is not supported by this service.");
                using XmlReader r = XmlReader.Create(body, new XmlReaderSettings { IgnoreWhitespace = true });
                if (!r.ReadToFollowing("Body", Soap) || !r.ReadToDescendant(name, Tempuri) || !r.ReadToDescendant("request", Tempuri))
                    throw new InvalidDataException($"No <{name}><request> in the SOAP body.");
                object result = op.Run(new DataContractSerializer(op.Request, "request", Tempuri).ReadObject(r));
                reply = Envelope(w =>
                {
                    w.WriteStartElement(name + "Response", Tempuri);
                    new DataContractSerializer(op.Result, name + "Result", Tempuri).WriteObject(w, result);
                    w.WriteEndElement();
                });
            }
            catch (Exception e) when (e is InvalidDataException || e is XmlException || e is SerializationException)
            {
                context.Response.StatusCode = 500;
                reply = Envelope(w =>
                {
                    w.WriteStartElement("s", "Fault", Soap);
                    w.WriteElementString("faultcode", "s:Client");
                    w.WriteElementString("faultstring", e.Message);
                    w.WriteEndElement();
                });
            }
            context.Response.ContentType = "text/xml; charset=utf-8";
            await context.Response.Body.WriteAsync(reply);
        }

        private static byte[] Envelope(Action<XmlWriter> writeBody)
        {
            var stream = new MemoryStream();
            using (XmlWriter w = XmlWriter.Create(stream, new XmlWriterSettings { Encoding = new UTF8Encoding(false) }))
            {
                w.WriteStartElement("s", "Envelope", Soap);
                w.WriteStartElement("s", "Body", Soap);
                writeBody(w);
            } // disposing closes the open elements
            return stream.ToArray();
        }

        /// <summary>The laundry whose HostWS is the request's Endpoint, when the credentials (and LaundryID, if asked) match.</summary>
        private LaundryRecord Login(RequestBase q, string laundryId = null) => _laundries.FirstOrDefault(l =>
            string.Equals(l.HostWS, q.Endpoint?.Trim(), StringComparison.OrdinalIgnoreCase) && l.Username == q.Username
            && l.Password == q.Password && (laundryId == null || string.Equals(l.Uid, laundryId.Trim(), StringComparison.OrdinalIgnoreCase)));

        private Response UpdateDeviceInfo(DeviceInfoRequest q)
        {
            LaundryRecord l = Login(q);
            if (l == null)
                return new Response { Result = false, ErrorMessage = $"Unknown endpoint or wrong credentials for '{q.Endpoint}'." };
            lock (_lock)
            {
                if (!_devices.TryGetValue(l.Uid, out var devices))
                    _devices[l.Uid] = devices = new Dictionary<string, DeviceInfoRequest>();
                if (string.IsNullOrEmpty(q.Token))
                    devices.Clear(); // the laundry was removed from the device
                else
                    devices[q.Token] = q;
            }
            return new Response { Result = true };
        }

        private NotificationResult SendNotification(NotificationRequest q)
        {
            LaundryRecord l = Login(q, q.LaundryID ?? "");
            if (l == null)
                return NotificationResult.SystemError;
            lock (_lock)
            {
                if (q.Token == null || !_devices.TryGetValue(l.Uid, out var devices) || !devices.ContainsKey(q.Token))
                    return NotificationResult.TokenNotValid;
                _notifications.Add(new Notification
                {
                    ID = Guid.NewGuid().ToString(), Endpoint = q.Endpoint, LaundryID = l.Uid, CreationDate = DateTime.UtcNow,
                    Subject = q.Subject, Body = q.Body, Flag = q.Flag,
                });
            }
            return NotificationResult.OK;
        }

        private Notifications GetNotifications(NotificationRequest q)
        {
            LaundryRecord l = Login(q, q.LaundryID ?? "");
            lock (_lock)
                return new Notifications { Notification = l == null ? new Notification[0]
                    : _notifications.Where(n => string.Equals(n.LaundryID, l.Uid, StringComparison.OrdinalIgnoreCase)).ToArray() };
        }

        private CancelNotificationResult CancelNotification(Notification q)
        {
            lock (_lock)
                return _notifications.RemoveAll(n => n.ID == q.ID && (string.IsNullOrEmpty(q.LaundryID)
                    || string.Equals(n.LaundryID, q.LaundryID.Trim(), StringComparison.OrdinalIgnoreCase))) > 0
                    ? CancelNotificationResult.OK : CancelNotificationResult.Error;
        }
    }
}
