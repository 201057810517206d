/*
 * Stores and reads app settings in one private Android shared-preferences file named "SETTINGS",
 * exposed to shared Xamarin.Forms code through the dependency service. Each method reopens that
 * file from the application context. Saves go through an editor and Commit, which writes
 * synchronously. Reads fall back to an empty string or false when a key is absent. String arrays
 * are kept as one string whose items the caller joins with "@@@", and LoadArray splits them back.
 */
using System;
using System.Text;
using Xamarin.Forms;
using DryCleanApp.Droid;
using Android.App;
using Android.Content;


[assembly: Dependency(typeof(PreferencesService))]
namespace DryCleanApp.Droid
{
    public class PreferencesService : IPreferencesService
    {
        public string[] LoadArray(string key)
        {
            var prefs = Android.App.Application.Context.GetSharedPreferences("SETTINGS", FileCreationMode.Private);
            string data = prefs.GetString(key, "");
            // Empty entries are dropped, so a missing key gives an empty array, and "a@@@@@@b"
            // gives ["a","b"].
            string[] res = data.Split(new string[] { "@@@" }, StringSplitOptions.RemoveEmptyEntries);
            return res;
        }

        public string LoadString(string key)
        {
            var prefs = Android.App.Application.Context.GetSharedPreferences("SETTINGS", FileCreationMode.Private);
            string data = prefs.GetString(key, string.Empty);
            return data;
        }

        public bool LoadBool(string key)
        {
            var prefs = Android.App.Application.Context.GetSharedPreferences("SETTINGS", FileCreationMode.Private);
            bool data = prefs.GetBoolean(key, false);
            return data;
        }

        /// <summary>
        /// The value is stored exactly as passed; nothing is joined here.
        /// </summary>
        public void SaveStringArray(string key, string value)
        {
            var prefs = Android.App.Application.Context.GetSharedPreferences("SETTINGS", FileCreationMode.Private);
            var prefData = prefs.Edit();
            prefData.PutString(key, value);
            prefData.Commit();
        }

        public void SaveBool(string key, bool value)
        {
            var prefs = Android.App.Application.Context.GetSharedPreferences("SETTINGS", FileCreationMode.Private);
            var prefData = prefs.Edit();
            prefData.PutBoolean(key, value);
            prefData.Commit();
        }

        public void SaveString(string key, string value)
        {
            var prefs = Android.App.Application.Context.GetSharedPreferences("SETTINGS", FileCreationMode.Private);
            var prefData = prefs.Edit();
            prefData.PutString(key, value);
            prefData.Commit();
        }
    }
}
