/*
 * Request for SendNotification and GetNotifications that adds the laundry ID, subject, body and
 * flag to the RequestBase fields.
 */
using System.Runtime.Serialization;

namespace DryCleanApp.Service
{
    [DataContract]
    public class NotificationRequest : RequestBase
    {
        [DataMember]
        public string LaundryID { get; set; }
        [DataMember]
        public string Subject { get; set; }
        [DataMember]
        public string Body { get; set; }
        [DataMember]
        public MELVAVEL.Utils.NotificationFlag Flag { get; set; }
    }
}
