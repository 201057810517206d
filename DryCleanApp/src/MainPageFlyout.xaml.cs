/*
 * Fills the flyout menu with three fixed entries, each with an Id, title, icon name and the page
 * type to open. Only the notifications title comes from Translations, so the page must be built
 * after Translations.Initialize, or Get falls back to the key's name.
 */
using System.Collections.Generic;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DryCleanApp
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MainPageFlyout : ContentPage
    {
        public MainPageFlyout()
        {
            // Runs first because it creates the named ListView that is filled below.
            InitializeComponent();

            // The pages MainPage opens from the menu.
            ListView.ItemsSource = new List<MainPageFlyoutMenuItem>
            {
                new MainPageFlyoutMenuItem { Id = 0, Title = "Home", Icon = "ic_home", TargetType = typeof(LoginPage) },
                new MainPageFlyoutMenuItem { Id = 1, Title = Translations.Get(Message.Notifications), Icon = "ic_notifications", TargetType = typeof(NotificationsListPage), Notification = true },
                new MainPageFlyoutMenuItem { Id = 2, Title = "Tutorial", Icon = "ic_tutorial", TargetType = typeof(TutorialPage) },
            };
        }
    }
}
