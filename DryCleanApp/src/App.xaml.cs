/*
 * Sets up the application when it is constructed: loads the XAML, merges one style dictionary
 * picked by device size, initializes translations, then shows a main page built from the four
 * strings passed in.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
namespace DryCleanApp
{
    public partial class App : Application
    {
        public App(string uidlav,string title,string body,string flag)
        {
            try
            {
                InitializeComponent();
                // The styles are merged before the main page is created, so its resource lookups
                // can find them.
                LoadStyles();
                Translations.Initialize();
                MainPage = new MainPage(uidlav, title,body, flag);
            }
            catch (Exception ex)
            {

            }
        }
        void LoadStyles()
        {
            // Only one of the two style sets is merged into the dictionary.
            if (DeviceUtils.IsSmallDevice() == true)
            {
                dictionary.MergedDictionaries.Add(DryCleanApp.Resources.SmallDeviceStyle.SharedInstance);
            }
            else
            {
                dictionary.MergedDictionaries.Add(DryCleanApp.Resources.GeneralDeviceStyle.SharedInstance);
            }
        }
        protected override void OnStart()
        {
        }
        protected override void OnSleep()
        {
        }
        protected override void OnResume()
        {
        }
    }
}
