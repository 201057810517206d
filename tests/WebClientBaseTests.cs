/*
 * Tests the SendRequest overloads of WebClientBase against a one-shot HttpListener on a free
 * loopback port. TestClient fixes the abstract settings (data type, token or Authorization header,
 * extra header) and records every Debug message. This lets each test check what the listener
 * received, the parsed reply and the logged trace. xUnit builds a new instance for each test, so
 * each test gets its own port and listener, and Dispose closes the listener.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.ServiceModel;
using System.Text;
using System.Threading.Tasks;
using DryCleanApp.Service;
using FENLEVIA.Common.Utils;
using FENLEVIA.Common.WCF;
using Xunit;

namespace DryCleanApp.Tests
{
    public class WebClientBaseTests : IDisposable
    {
        [ServiceContract]
        public interface ITestService
        {
            [OperationContract]
            void Ping();
        }

        public class TestClient : WebClientBase<ITestService>
        {
            /// <summary>
            /// Debug messages in the order they are raised; the tests expect a Uri entry, then
            /// Sending, then Received.
            /// </summary>
            public readonly List<string> Messages = new List<string>();

            public TestClient(int port, WebClientDataType dataType, bool useToken)
                : base(new BasicHttpBinding(), new EndpointAddress("http://127.0.0.1:" + port + "/svc/"))
            {
                DataType = dataType;
                UseTokenHeader = useToken;
                Debug += (sender, e) => Messages.Add(e.Message);
            }

            protected override WebClientDataType DataType { get; }
            protected override bool UseTokenHeader { get; }
            protected override string AuthorizationHeaderString => "secret";
            protected override string TokenHeaderKey => "X-Token";

            protected override void AddHeaders(WebHeaderCollection headers)
            {
                headers.Add("X-Extra", "extra");
            }

            /// <summary>
            /// Call sends a PUT and parses the reply, Send uses the overload that returns a string,
            /// and Get sends no body.
            /// </summary>
            public Response Call(NotificationRequest request) => SendRequest<NotificationRequest, Response>(request, "notify", "PUT");
            public string Send(NotificationRequest request) => SendRequest(request, "notify");
            public Response Get(string uri) => SendRequest<Response>(uri);
        }

        private readonly int _port = FreePort();
        private readonly HttpListener _listener = new HttpListener();

        /// <summary>
        /// Binding port 0 lets the system choose a free port. The port is released at once, so
        /// Serve can bind it later, and it refuses connections when no test starts the listener.
        /// </summary>
        private static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        public void Dispose()
        {
            _listener.Close();
        }

        // Answers one request with reply; returns the request and its body.
        private Task<(HttpListenerRequest, string)> Serve(string reply)
        {
            // The prefix must match the client's endpoint address. Serve can run only once per
            // instance because it adds the prefix and starts the listener.
            _listener.Prefixes.Add("http://127.0.0.1:" + _port + "/svc/");
            _listener.Start();
            return Task.Run(() =>
            {
                var context = _listener.GetContext();
                var body = new StreamReader(context.Request.InputStream).ReadToEnd();
                // Closing with the reply bytes sends them and ends the response. The request is
                // then returned for assertions after the client call has finished.
                context.Response.Close(Encoding.UTF8.GetBytes(reply), true);
                return (context.Request, body);
            });
        }

        [Theory]
        [InlineData(WebClientDataType.Xml, false, "application/xml")]
        [InlineData(WebClientDataType.Json, true, "application/json")]
        public async Task SendRequestPostsSerializedBodyAndReadsReply(WebClientDataType dataType, bool useToken, string contentType)
        {
            var json = dataType == WebClientDataType.Json;
            var request = new NotificationRequest { LaundryID = "L1" };
            var reply = new Response { Result = true, AuthenticationCode = "A1" };
            var sent = json ? request.SerializeToJsonString() : request.SerializeToXmlString();
            var replyText = json ? reply.SerializeToJsonString() : reply.SerializeToXmlString();
            var served = Serve(replyText);
            var client = new TestClient(_port, dataType, useToken);

            // Call blocks until the listener replies, so served has already completed when it is
            // awaited.
            var response = client.Call(request);

            var (received, body) = await served;
            Assert.Equal(reply.ToString(), response.ToString());
            // The request must be a PUT to the relative URI under the endpoint, with a body
            // serialized the same way as the test's own, the content type for the data type, and
            // the header added by AddHeaders.
            Assert.Equal(new[] { "PUT", "/svc/notify", sent, contentType, "extra" }, new[] { received.HttpMethod, received.Url.AbsolutePath, body, received.ContentType, received.Headers["X-Extra"] });
            // With UseTokenHeader, AuthorizationHeaderString goes under X-Token and no
            // Authorization header is sent; without it, the reverse.
            Assert.Equal(useToken ? new[] { "secret", null } : new[] { null, "secret" }, new[] { received.Headers["X-Token"], received.Headers["Authorization"] });
            // The full trace is the combined and relative URI, then the body as sent, then the raw
            // reply text.
            Assert.Equal(new[] { "Uri: http://127.0.0.1:" + _port + "/svc/notify, relativeUri: notify", "Sending: " + sent, "Received: " + replyText }, client.Messages);
        }

        [Fact]
        public async Task SendRequestWithoutBodyGetsAndReadsReply()
        {
            var replyText = new Response { ErrorMessage = "none" }.SerializeToJsonString();
            var served = Serve(replyText);
            var client = new TestClient(_port, WebClientDataType.Json, false);

            var response = client.Get("status?id=1");

            var (received, body) = await served;
            Assert.Equal("none", response.ErrorMessage);
            // With no body the request is a GET with an empty body, and the query string stays
            // part of the path.
            Assert.Equal(new[] { "GET", "/svc/status?id=1", "" }, new[] { received.HttpMethod, received.Url.PathAndQuery, body });
            Assert.Equal("Received: " + replyText, client.Messages[1]);
        }

        [Fact]
        public void SendRequestToClosedPortThrowsTheConnectionError()
        {
            var client = new TestClient(_port, WebClientDataType.Json, false);

            // No listener is started on the port, so the connection fails. The WebException is
            // thrown only after the Uri and Sending messages have been logged.
            Assert.Throws<WebException>(() => client.Send(new NotificationRequest()));
            Assert.Equal(2, client.Messages.Count);
            Assert.StartsWith("Sending: ", client.Messages[1]);
            Assert.Throws<WebException>(() => client.Call(new NotificationRequest()));
            // The DataContract data type makes SendRequest throw NotImplementedException.
            Assert.Throws<NotImplementedException>(() => new TestClient(_port, WebClientDataType.DataContract, false).Send(new NotificationRequest()));
        }
    }
}
