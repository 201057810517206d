/*
 * Wraps the Notification array that GetNotifications returns. The array is null if the service
 * omits it.
 */
using FENLEVIA.Common.WCF;
using System.Runtime.Serialization;

namespace DryCleanApp.Service
{
    [DataContract]
    public class Notifications : IDataContract
    {
        [DataMember]
        public Notification[]  Notification { get; set; }
        public override string ToString()
        {
            return this.DataContractToString();
        }
    }
}
