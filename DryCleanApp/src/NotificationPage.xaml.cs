/*
 * Shows one notification's laundry name, title, date and message as label text, set once when the
 * page is built.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DryCleanApp
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class NotificationPage : ContentPage
    {
        public NotificationPage(Notification notification)
        {
            // Creates the named labels from the XAML, so it must run before they are assigned.
            InitializeComponent();

            LblLaundry.Text = notification.LaundryName;
            LblTitle.Text = notification.Title;
            // "g" gives short date and time in the current culture.
            LblDate.Text = notification.Date.ToString("g");
            LblBody.Text = notification.Message;
        }
    }
}
