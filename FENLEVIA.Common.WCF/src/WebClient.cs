using System;
using System.Linq;
using System.Net;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using FENLEVIA.Common.Logs;
using FENLEVIA.Common.Utils;

namespace FENLEVIA.Common.WCF
{
    /// <summary>
    /// Base client that either calls the WCF channel with auth headers in an operation scope, or
    /// sends raw HTTP through WebClient relative to the endpoint address.
    /// </summary>
    public abstract class WebClientBase<TChannel> : ClientBase<TChannel>, IDebuggable, IDisposable where TChannel : class
    {
        protected abstract WebClientDataType DataType { get; }

        private object _lockObject = new object();
        public event DebugEventHandler Debug;

        protected WebClientBase()
        {
        }

#if NETFRAMEWORK
        // Endpoint configuration names are read from the application's config file, which only
        // the .NET Framework's WCF has.
        protected WebClientBase(string endpointConfigurationName)
            : base(endpointConfigurationName)
        {
        }
#endif

        protected WebClientBase(ServiceEndpoint endpoint)
            : base(endpoint)
        {
        }

#if NETFRAMEWORK
        protected WebClientBase(string endpointConfigurationName, string remoteAddress)
            : base(endpointConfigurationName, remoteAddress)
        {
        }

        protected WebClientBase(string endpointConfigurationName, EndpointAddress remoteAddress)
            : base(endpointConfigurationName, remoteAddress)
        {
        }
#endif

        protected WebClientBase(Binding binding, EndpointAddress remoteAddress)
            : base(binding, remoteAddress)
        {
        }

        protected virtual WebClientDataType RequestDataType
        {
            get { return DataType; }
        }

        protected virtual bool UseTokenHeader
        {
            get { return false; }
        }

        protected virtual string AuthorizationHeaderString
        {
            get { return null; }
        }

        protected virtual string TokenHeaderKey
        {
            get { return "X-Auth-Token"; }
        }

        /// <summary>
        /// When false, every request on this instance is serialised through one lock.
        /// </summary>
        protected virtual bool ConcurrentRequests
        {
            get { return false; }
        }

        /// <summary>
        /// A non-null value skips scope and header setup and is passed straight to the action.
        /// </summary>
        protected virtual TChannel ChannelOverride
        {
            get { return default(TChannel); }
        }

        protected virtual T RequestFunc<T>(Func<TChannel, T> func)
        {
            var result = default(T);
            RequestAction(channel => { result = func(channel); });
            return result;
        }

        protected virtual void RequestAction(Action<TChannel> action)
        {
            if (ConcurrentRequests)
                RequestActionInternal(action);
            else
                ThreadingUtils.LockedInvoke(_lockObject, () => RequestActionInternal(action));
        }

        /// <summary>
        /// Setup errors are reported through Debug rather than thrown; the action still runs, then
        /// with a null channel.
        /// </summary>
        private void RequestActionInternal(Action<TChannel> action)
        {
            System.ServiceModel.OperationContextScope scope = null;
            try
            {
                var channel = ChannelOverride;
                if (channel == null)
                {
                    try
                    {
                        // The scope must exist before OperationContext.Current is used, and is
                        // disposed in the finally block so the context is restored.
                        scope = new System.ServiceModel.OperationContextScope(InnerChannel);
                        var requestProperty = new HttpRequestMessageProperty();

                        if (UseTokenHeader)
                            requestProperty.Headers[TokenHeaderKey] = AuthorizationHeaderString;
                        else
                            requestProperty.Headers[HttpRequestHeader.Authorization] = AuthorizationHeaderString;

                        AddHeaders(requestProperty.Headers);
                        System.ServiceModel.OperationContext.Current.OutgoingMessageProperties[HttpRequestMessageProperty.Name] = requestProperty;
                        channel = Channel;
                    }
                    catch (InvalidDataContractException invalidDataContractEx)
                    {
                        RaiseDebug(LogLevel.Severe, "Data contract not valid [{0}]".FormatArgs(invalidDataContractEx.ExtendedMessage()));
                    }
                    catch (Exception ex)
                    {
                        RaiseDebug(LogLevel.Error, ex.ToString());
                    }
                }

                DelegateUtils.SafeInvoke(action, channel);
            }
            finally
            {
                if (scope != null)
                    scope.Dispose();
            }
        }

        /// <summary>
        /// Form-urlencoded is only a content type; bodies are still serialised as XML or JSON by
        /// DataType.
        /// </summary>
        private string RequestDataTypeString()
        {
            switch (RequestDataType)
            {
                case WebClientDataType.Xml:
                    return "application/xml";
                case WebClientDataType.XwwwFormUrlencoded:
                    return "application/x-www-form-urlencoded";
                case WebClientDataType.Json:
                    return "application/json";
                default:
                    // Any other enum value throws, which surfaces before the request is sent.
                    throw new NotImplementedException(RequestDataType.ToString());
            }
        }

        private string Serialize<T>(T value)
        {
            // Serialisation uses DataType, not RequestDataType, so an overridden request type
            // changes only the Content-Type header.
            return (DataType == WebClientDataType.Json) ? JsonUtils.SerializeToJsonString(value) : value.SerializeToXmlString();
        }

        private T Deserialize<T>(string value)
        {
            return (DataType == WebClientDataType.Json) ? JsonUtils.DeserializeFromJsonString<T>(value) : SerializationUtils.DeserializeFromXmlString<T>(value);
        }

        /// <summary>
        /// Send a request to a 2-way service and interpret the response.
        /// </summary>
        /// <typeparam name="T">Request type</typeparam>
        /// <typeparam name="S">Response type</typeparam>
        /// <param name="request">Request to send to server.</param>
        /// <param name="relativeUri">Uri relative to WebClientBase uri</param>
        /// <param name="method">String method (e.g. POST, PUT, or DELETE)</param>
        /// <returns>Desired response from service.</returns>
        protected S SendRequest<T, S>(T request, string relativeUri, string method = "POST")
        {
            var responseString = SendRequest(request, relativeUri, method);
            return Deserialize<S>(responseString);
        }

        /// <summary>
        /// Send a request to a 1-way service.
        /// </summary>
        /// <typeparam name="T">Request type</typeparam>
        /// <param name="request">Request to send to server.</param>
        /// <param name="relativeUri">Uri relative to WebClientBase uri</param>
        protected string SendRequest<T>(T request, string relativeUri, string method = "POST")
        {
            string responseString = null;
            RequestAction(channel =>
            {
                // Relative URI is resolved against the endpoint address; without a trailing slash
                // on the base, its last segment is replaced.
                var uri = new Uri(Endpoint.Address.Uri, relativeUri);
                RaiseDebug($"Uri: {uri}, relativeUri: {relativeUri}");

                // Raw HTTP path: the channel argument is ignored, but the call still goes through
                // RequestAction for locking.
                using (var client = new WebClient())
                {
                    client.Headers.Add(HttpRequestHeader.ContentType, RequestDataTypeString());
                    if (UseTokenHeader)
                        client.Headers.Add(TokenHeaderKey, AuthorizationHeaderString);
                    else
                        client.Headers.Add(HttpRequestHeader.Authorization, AuthorizationHeaderString);

                    AddHeaders(client.Headers);

                    var requestString = Serialize(request);
                    // Full request and response bodies, including any sensitive content, are
                    // passed to Debug listeners.
                    RaiseDebug("Sending: " + requestString);
                    responseString = client.UploadString(uri, method, requestString);
                    RaiseDebug("Received: " + responseString);
                }
            });

            return responseString;
        }

        protected T SendRequest<T>(string relativeUri, string method = "GET")
        {
            var result = default(T);
            RequestAction(channel =>
            {
                var uri = new Uri(Endpoint.Address.Uri, relativeUri);
                RaiseDebug($"Uri: {uri}, relativeUri: {relativeUri}");

                using (var client = new WebClient())
                {
                    client.Headers.Add(HttpRequestHeader.ContentType, RequestDataTypeString());
                    if (UseTokenHeader)
                        client.Headers.Add(TokenHeaderKey, AuthorizationHeaderString);
                    else
                        client.Headers.Add(HttpRequestHeader.Authorization, AuthorizationHeaderString);

                    AddHeaders(client.Headers);

                    // Any method other than GET sends an empty body through UploadString.
                    string resultString = (method == "GET") ? client.DownloadString(uri) : client.UploadString(uri, method, string.Empty);
                    RaiseDebug("Received: " + resultString);
                    result = Deserialize<T>(resultString);
                }
            });

            return result;
        }

        protected virtual void AddHeaders(WebHeaderCollection headers)
        {
        }

        protected void RaiseDebug(string message)
        {
            // SafeInvoke is used so a failing or absent handler does not interrupt the request.
            DelegateUtils.SafeInvoke(Debug, this, new DebugEventArgs(message));
        }

        protected void RaiseDebug(LogLevel logLevel, string message)
        {
            DelegateUtils.SafeInvoke(Debug, this, new DebugEventArgs(message, logLevel));
        }

        /// <summary>
        /// Sealed so subclasses must supply alternate channels through ChannelOverride instead.
        /// </summary>
        protected sealed override TChannel CreateChannel()
        {
            return base.CreateChannel();
        }

        /// <summary>
        /// Closes the underlying ClientBase, as its own Dispose does.
        /// </summary>
        public virtual void Dispose()
        {
            Close();
        }
    }

    public enum WebClientDataType
    {
        /// <summary>
        /// Serialize to XML, will be sent as "application/xml"
        /// </summary>
        Xml = 0,
        /// <summary>
        /// Serialize to JSON, will be sent as "application/json"
        /// </summary>
        Json = 1,
        /// <summary>
        /// Will be sent as "application/x-www-form-urlencoded"
        /// </summary>
        XwwwFormUrlencoded = 2,
        /// <summary>
        /// Calls go through the WCF channel, whose messages carry DataContract-serialized bodies
        /// </summary>
        DataContract = 3,
    }
}
