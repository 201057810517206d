/*
 * Data contract for one notification, returned inside Notifications and passed to
 * CancelNotification. It carries the notification's ID, endpoint, laundry, creation date, subject,
 * body and flag, and ToString delegates to DataContractToString.
 */
using FENLEVIA.Common.WCF;
using System;
using System.Runtime.Serialization;

namespace DryCleanApp.Service
{
    [DataContract]
    public class Notification : IDataContract
    {
        [DataMember]
        public string ID { get; set; }
        [DataMember]
        public string Endpoint { get; set; }
        [DataMember]
        public string LaundryID { get; set; }
        [DataMember]
        public DateTime CreationDate { get; set; }
        [DataMember]
        public string Subject { get; set; }
        [DataMember]
        public string Body { get; set; }
        [DataMember]
        public MELVAVEL.Utils.NotificationFlag Flag { get; set; }

        public override string ToString()
        {
            return this.DataContractToString();
        }
    }
}
