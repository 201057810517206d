// Stand-in for the Android host: contexts, intents, shared preferences, permissions and resources.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Android.OS;

namespace Android.Content
{
    [Flags]
    public enum ActivityFlags
    {
        NewTask = 0x10000000,
        ClearTop = 0x4000000,
    }

    public enum FileCreationMode
    {
        Private = 0,
    }

    public class Context
    {
        public const string NotificationService = "notification";

        public virtual Android.Content.Res.Resources Resources { get; } = new Android.Content.Res.Resources(new Android.Content.Res.Configuration());

        /// <summary>Preferences of one name, kept in the app's data folder so they outlive a restart.</summary>
        public ISharedPreferences GetSharedPreferences(string name, FileCreationMode mode)
        {
            return SharedPreferences.Open(Path.Combine(Android.App.Application.DataDirectory, "shared_prefs", name + ".xml"));
        }

        public object GetSystemService(string name)
        {
            // Only the notification service is available in this stub, and every other name gives
            // null, whereas Android serves many system services.
            return name == NotificationService ? Android.App.NotificationManager.Instance : null;
        }

        public Context CreateConfigurationContext(Android.Content.Res.Configuration configuration)
        {
            return new ConfigurationContext(new Android.Content.Res.Resources(configuration));
        }

        public Android.Content.PM.Permission CheckSelfPermission(string permission)
        {
            return Android.App.Application.GrantedPermissions.Contains(permission) ? Android.Content.PM.Permission.Granted : Android.Content.PM.Permission.Denied;
        }

        class ConfigurationContext : Context
        {
            public ConfigurationContext(Android.Content.Res.Resources resources) { Resources = resources; }

            public override Android.Content.Res.Resources Resources { get; }
        }
    }

    public class Intent
    {
        public Intent()
        {
        }

        public Intent(Context context, Type type)
        {
            ComponentType = type;
        }

        /// <summary>The activity class the intent starts.</summary>
        public Type ComponentType { get; set; }

        public ActivityFlags Flags { get; private set; }

        Bundle _extras;

        /// <summary>Null until an extra is put, as on Android.</summary>
        public Bundle Extras => _extras;

        public Intent AddFlags(ActivityFlags flags)
        {
            Flags |= flags;
            return this;
        }

        public Intent PutExtra(string key, string value)
        {
            (_extras ?? (_extras = new Bundle())).PutString(key, value);
            return this;
        }
    }

    public interface ISharedPreferences
    {
        string GetString(string key, string defValue);
        bool GetBoolean(string key, bool defValue);
        ISharedPreferencesEditor Edit();
    }

    public interface ISharedPreferencesEditor
    {
        ISharedPreferencesEditor PutString(string key, string value);
        ISharedPreferencesEditor PutBoolean(string key, bool value);
        bool Commit();
    }

    /// <summary>
    /// One preferences file in Android's XML form: &lt;map&gt; with &lt;string&gt; and &lt;boolean&gt; entries.
    /// </summary>
    class SharedPreferences : ISharedPreferences
    {
        static readonly Dictionary<string, SharedPreferences> _open = new Dictionary<string, SharedPreferences>();
        readonly string _path;
        readonly Dictionary<string, object> _values;

        SharedPreferences(string path)
        {
            _path = path;
            _values = File.Exists(path)
                ? XDocument.Load(path).Root.Elements().ToDictionary(e => (string)e.Attribute("name"), e => e.Name == "boolean" ? (object)(bool)e.Attribute("value") : e.Value)
                : new Dictionary<string, object>();
        }

        public static SharedPreferences Open(string path)
        {
            lock (_open)
            {
                if (!_open.TryGetValue(path, out var prefs))
                    _open[path] = prefs = new SharedPreferences(path);
                return prefs;
            }
        }

        public string GetString(string key, string defValue)
        {
            // In this stub a stored value of the other type gives defValue, here and in
            // GetBoolean, whereas Android throws ClassCastException.
            lock (_values) return _values.TryGetValue(key, out var value) && value is string text ? text : defValue;
        }

        public bool GetBoolean(string key, bool defValue)
        {
            lock (_values) return _values.TryGetValue(key, out var value) && value is bool flag ? flag : defValue;
        }

        public ISharedPreferencesEditor Edit() => new Editor(this);

        class Editor : ISharedPreferencesEditor
        {
            readonly SharedPreferences _prefs;
            readonly Dictionary<string, object> _changes = new Dictionary<string, object>();

            public Editor(SharedPreferences prefs) { _prefs = prefs; }

            public ISharedPreferencesEditor PutString(string key, string value) { _changes[key] = value; return this; }

            public ISharedPreferencesEditor PutBoolean(string key, bool value) { _changes[key] = value; return this; }

            public bool Commit()
            {
                lock (_prefs._values)
                {
                    foreach (var change in _changes)
                        _prefs._values[change.Key] = change.Value;
                    Directory.CreateDirectory(Path.GetDirectoryName(_prefs._path));
                    new XDocument(new XElement("map", _prefs._values.Select(pair => pair.Value is bool flag
                        ? new XElement("boolean", new XAttribute("name", pair.Key), new XAttribute("value", flag))
                        : new XElement("string", new XAttribute("name", pair.Key), pair.Value)))).Save(_prefs._path);
                }
                // This stub always returns true, and a failed write throws, whereas Android's
                // Commit returns false when the write fails.
                return true;
            }
        }
    }
}

namespace Android.Content.PM
{
    public enum Permission
    {
        Denied = -1,
        Granted = 0,
    }

    [Flags]
    public enum ConfigChanges
    {
        Orientation = 0x80,
        ScreenLayout = 0x100,
        UiMode = 0x200,
        ScreenSize = 0x400,
        SmallestScreenSize = 0x800,
    }

    public enum ScreenOrientation
    {
        Portrait = 1,
    }
}

namespace Android.Content.Res
{
    public class Configuration
    {
        public float FontScale { get; set; } = 1f;
    }

    public class Resources
    {
        public Resources(Configuration configuration) { Configuration = configuration; }

        public Configuration Configuration { get; }
    }
}
