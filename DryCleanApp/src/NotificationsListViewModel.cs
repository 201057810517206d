/*
 * Keeps the list for the notifications screen. InitializeNotifications asks each laundry not
 * marked Deleted for its messages, one synchronous web call after another, sharing one client and
 * the stored FCM_TOKEN. ToNotification turns each reply item into a display Notification. Setting
 * Notifications raises a change notice for that property. Each item gets its own cancel command,
 * which calls the service in the background and then sends CloseSwipeNotification from this view
 * model.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace DryCleanApp
{
    public class NotificationsListViewModel : BaseModel
    {
        List<Notification> _notifications = new List<Notification>();

        public List<Notification> Notifications
        {
            get { return _notifications; }
            set
            {
                _notifications = value;
                OnPropertyChanged(nameof(Notifications));
            }
        }

        /// <summary>
        /// Loads the registered laundries' notifications from the web service, newest first, and
        /// returns how many there are. The list is replaced on the main thread.
        /// </summary>
        public int InitializeNotifications()
        {
            var client = LaundriesUtils.CreateClient();
            var token = DependencyService.Get<IPreferencesService>().LoadString("FCM_TOKEN");
            var notifications = new List<Notification>();
            foreach (var laundry in LaundriesUtils.GetLaundriesList().Where(l => !l.Deleted))
            {
                try
                {
                    var received = client.GetNotifications(new Service.NotificationRequest
                    {
                        Endpoint = laundry.HostWS,
                        Username = laundry.Username,
                        Password = laundry.Password,
                        Token = token,
                        LaundryID = laundry.UID,
                    });
                    // A reply whose Notification array is null adds nothing instead of throwing.
                    notifications.AddRange((received.Notification ?? new Service.Notification[0]).Select(item => ToNotification(item, laundry)));
                }
                catch
                {
                    // A laundry that can't be reached shows none.
                }
            }
            // Sorting after the merge interleaves the laundries by date, and OrderByDescending is
            // stable, so items with equal dates keep their fetch order.
            notifications = notifications.OrderByDescending(n => n.Date).ToList();
            Device.BeginInvokeOnMainThread(() => Notifications = notifications);
            // The count comes from the local list, so it is correct even before the posted
            // assignment has run.
            return notifications.Count;
        }

        Notification ToNotification(Service.Notification item, Laundry laundry)
        {
            var notification = new Notification
            {
                ID = item.ID,
                LaundryID = item.LaundryID,
                Endpoint = item.Endpoint ?? laundry.HostWS ?? string.Empty,
                LaundryName = laundry.Name,
                Title = item.Subject,
                Message = item.Body,
                Date = item.CreationDate.ToLocalTime(),
                Flag = item.Flag,
            };
            // The cancel call runs on a thread-pool thread and its errors are swallowed, so
            // CloseSwipeNotification is sent on the main thread whether or not the call succeeded.
            notification.CancelNotification = new Command(() => Task.Run(() =>
            {
                try
                {
                    LaundriesUtils.CreateClient().CancelNotification(new Service.Notification { ID = item.ID, LaundryID = item.LaundryID, Endpoint = item.Endpoint });
                }
                catch
                {
                }
                Device.BeginInvokeOnMainThread(() => MessagingCenter.Send(this, "CloseSwipeNotification"));
            }));
            return notification;
        }
    }
}
