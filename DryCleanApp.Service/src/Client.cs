/*
 * WCF client for the dry-clean app service, reached over HTTPS through a BasicHttpBinding with
 * transport security. Each public operation forwards its request to Channel and returns the reply
 * unchanged. Setting CustomChannel makes ChannelOverride return a nested channel that invokes each
 * operation by name through BeginInvoke and EndInvoke, blocking the caller until the reply
 * arrives. The parameterless constructor targets a fixed service address, and the other
 * constructor takes any URI.
 */
using FENLEVIA.Common.Utils;
using FENLEVIA.Common.WCF;
using System;
using System.ServiceModel;
using System.ServiceModel.Channels;

namespace DryCleanApp.Service
{
    public class Client : WebClientBase<IDryCleanAppService>, IDryCleanAppService
    {
        /// <summary>
        /// When true, every read of ChannelOverride builds a new DryCleanAppServiceChannel around
        /// this client instead of returning the base class's channel.
        /// </summary>
        public bool CustomChannel { get; set; }
        protected override IDryCleanAppService ChannelOverride
        {
            get { return CustomChannel ? new DryCleanAppServiceChannel(this) : base.ChannelOverride; }
        }

        public Client() :
            this(new Uri(@"https://laundry-service.example/WebServices/DryCleanAppService.svc"))
        {
        }

        public Client(Uri uri) :
            base(Binding(), new EndpointAddress(uri))
        {
            // Runs on every construction, including through the parameterless constructor, which
            // chains to this one.
            SystemUtils.InitializeSecurityProtocols(false);
        }

        private static BasicHttpBinding Binding()
        {
            BasicHttpBinding binding = new BasicHttpBinding();
            // Transport mode secures the exchange with HTTPS, so WCF expects the endpoint URI to
            // use the https scheme.
            binding.Security.Mode = BasicHttpSecurityMode.Transport;
            return binding;
        }

        protected override WebClientDataType DataType { get { return WebClientDataType.DataContract; } }

        #region Metodi di chiamata ai servizi
        /// <summary>
        /// Like the other service methods here, this only passes the request to Channel; no checks
        /// or result mapping happen on the client side.
        /// </summary>
        public NotificationResult SendNotification(NotificationRequest request)
        {
            return Channel.SendNotification(request);
        }

        public Response UpdateDeviceInfo(DeviceInfoRequest request)
        {
            return Channel.UpdateDeviceInfo(request);
        }

        public Notifications GetNotifications(NotificationRequest request)
        {
            return Channel.GetNotifications(request);
        }
        public CancelNotificationResult CancelNotification(Notification request)
        {
            return Channel.CancelNotification(request);
        }
        #endregion Metodi di chiamata ai servizi
        /// <summary>
        /// Channel that calls the contract's operations through the asynchronous
        /// BeginInvoke/EndInvoke pair and waits for each one to finish, giving callers a
        /// synchronous interface.
        /// </summary>
        private class DryCleanAppServiceChannel : ChannelBase<IDryCleanAppService>, IDryCleanAppService
        {
            public DryCleanAppServiceChannel(ClientBase<IDryCleanAppService> client) :
                base(client)
            {
            }

            #region Metodi di chiamata ai servizi
            public NotificationResult SendNotification(NotificationRequest request)
            {
                object[] parameters = { request };
                // The operation name string must match the contract method name. No callback or
                // state is passed because the method waits on the handle itself.
                IAsyncResult asyncResult = BeginInvoke("SendNotification", parameters, null, null);
                // Blocks with no timeout until the call completes. A fault from the service
                // surfaces when EndInvoke is called below.
                asyncResult.AsyncWaitHandle.WaitOne();
                if (!asyncResult.IsCompleted)
                {
                    throw new Exception("Request not completed");
                }
                return (NotificationResult)EndInvoke("SendNotification", parameters, asyncResult);
            }

            public Response UpdateDeviceInfo(DeviceInfoRequest request)
            {
                object[] parameters = { request };
                IAsyncResult asyncResult = BeginInvoke("UpdateDeviceInfo", parameters, null, null);
                asyncResult.AsyncWaitHandle.WaitOne();
                if (!asyncResult.IsCompleted)
                {
                    throw new Exception("Request not completed");
                }
                return (Response)EndInvoke("UpdateDeviceInfo", parameters, asyncResult);
            }

            public Notifications GetNotifications(NotificationRequest request)
            {
                object[] parameters = { request };
                IAsyncResult asyncResult = BeginInvoke("GetNotifications", parameters, null, null);
                asyncResult.AsyncWaitHandle.WaitOne();
                if (!asyncResult.IsCompleted)
                {
                    throw new Exception("Request not completed");
                }
                return (Notifications)EndInvoke("GetNotifications", parameters, asyncResult);
            }
            public CancelNotificationResult CancelNotification(Notification request)
            {
                object[] parameters = { request };
                IAsyncResult asyncResult = BeginInvoke("CancelNotification", parameters, null, null);
                asyncResult.AsyncWaitHandle.WaitOne();
                if (!asyncResult.IsCompleted)
                {
                    throw new Exception("Request not completed");
                }
                return (CancelNotificationResult)EndInvoke("CancelNotification", parameters, asyncResult);
            }
            #endregion Metodi di chiamata ai servizi
        }
    }
}
