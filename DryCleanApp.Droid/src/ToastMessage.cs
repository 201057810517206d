/*
 * Shows a long-duration Android toast for shared Xamarin.Forms code, using the application context
 * rather than an activity.
 */
using Android.App;
using Android.Content;
using Android.Widget;
using DryCleanApp.Droid;
using Xamarin.Forms;

[assembly: Dependency(typeof(ToastMessage))]
namespace DryCleanApp.Droid
{
    public class ToastMessage : IToastMessage
    {
        public void Show(string message)
        {
            Toast.MakeText(Android.App.Application.Context, message, ToastLength.Long).Show();
        }
    }
}
