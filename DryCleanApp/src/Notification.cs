/*
 * A notification as the app keeps and shows it, with XmlSerializer attributes so that a
 * Notifications wrapper can hold a list of them. Flag decides both the title that is shown and the
 * icon. Endpoint is normalized whenever it is set.
 */
using MELVAVEL.Utils;
using System;
using System.Xml.Serialization;
using Xamarin.Forms;

namespace DryCleanApp
{
    [XmlRoot]
    public class Notification : BaseModel
    {
        string _endpoint;

        string _title;

        [XmlElement]
        public string ID { get; set; }

        [XmlElement]
        public string LaundryID { get; set; }

        [XmlElement]
        public string Endpoint
        {
            get { return _endpoint; }
            set { _endpoint = value.EndsWith("/") ? value : value + "/"; }
        }

        [XmlElement]
        public string LaundryName { get; set; }

        [XmlElement]
        public string Title
        {
            // A GarmentStatus notification always shows the translated ItemsReady text, and the
            // title it was given stays stored but unused.
            get { return Flag != NotificationFlag.GarmentStatus ? _title : Translations.Get(DryCleanApp.Message.ItemsReady); }
            set { _title = value; }
        }

        [XmlElement]
        public string Message { get; set; }

        [XmlElement]
        public DateTime Date { get; set; }

        [XmlElement]
        public NotificationFlag Flag { get; set; }

        /// <summary>
        /// XmlSerializer skips this property because it has no setter. GarmentStatus gets the
        /// hanger icon, and every other flag gets the campaign icon.
        /// </summary>
        [XmlElement]
        public string NotificationImage
        {
            get
            {
                var img = string.Empty;
                if (Flag == NotificationFlag.GarmentStatus)
                {
                    img = "ic_action_clothes_hanger_blu";
                }
                else
                {
                    img = "ic_action_campaign_blue";
                }
                return img;
            }
        }

        [XmlElement]
        public string ActionImage
        {
            get
            {
                return "ic_action_arrow_right_blue";
            }
        }

        [XmlIgnore]
        public Command CancelNotification { get; set; }

        /// <summary>
        /// XmlSerializer needs a public parameterless constructor to create instances when it
        /// reads.
        /// </summary>
        public Notification() { }
    }

    [XmlRoot]
    public class Notifications
    {
        /// <summary>
        /// With XmlElement on an array, each item is written as a repeated Notification element
        /// directly under Notifications, with no wrapping element.
        /// </summary>
        [XmlElement]
        public Notification[] Notification { get; set; }
    }
}
