/*
 * Wraps one Notification in EventArgs so event handlers receive it as event data.
 */
using System;

namespace DryCleanApp
{
    public class NotificationHandleEventArgs : EventArgs
    {
        public NotificationHandleEventArgs(Notification notification )
        {
            this.Notification = notification;
        }
        /// <summary>
        /// Publicly settable, so handlers can replace it; null is stored without any check.
        /// </summary>
        public Notification Notification { get; set; }
    }
}
