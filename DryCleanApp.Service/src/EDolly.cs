/*
 * Declares the WCF contract implemented by both Client and its custom channel. It also declares
 * the two status enums that SendNotification and CancelNotification return.
 */
using System.ServiceModel;

namespace DryCleanApp.Service
{
    /// <summary>
    /// Allowed lets the contract run over bindings with or without sessions, such as the
    /// sessionless BasicHttpBinding that Client uses.
    /// </summary>
    [ServiceContract(SessionMode = SessionMode.Allowed)]
    public interface IDryCleanAppService
    {
        [OperationContract]
        NotificationResult SendNotification(NotificationRequest request);
        [OperationContract]
        Response UpdateDeviceInfo(DeviceInfoRequest request);
        [OperationContract]
        Notifications GetNotifications(NotificationRequest  request);
        [OperationContract]
        CancelNotificationResult CancelNotification(Notification request);
    }
    public enum NotificationResult
    {
        OK,
        SystemError,
        TokenNotValid
    }

    public enum CancelNotificationResult
    {
        OK,
        Error
    }

}
