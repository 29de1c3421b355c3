// Stand-in for Android.Content: contexts, intents and shared preferences, kept as Android keeps them,
// one XML file a name under $ANDROID_DATA/shared_prefs.
using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Android.App;
using Android.Content.Res;
using Android.Net;

namespace Android.Content
{
    public class Context
    {
        public const string ConnectivityService = "connectivity";

        static readonly Context application = new Context();

        public Context ApplicationContext { get { return application; } }

        public AssetManager Assets { get { return new AssetManager(); } }

        /// <summary>
        /// An intent naming one of the app's activities starts it; any other leaves the app.
        /// </summary>
        public void StartActivity(Intent intent)
        {
            if (intent.Component != null)
                ActivityHost.Post(() => ActivityHost.Launch(intent.Component));
            else
                ActivityHost.Leave(intent);
        }

        public string GetString(int resId)
        {
            return ActivityHost.GetString(resId);
        }

        public ISharedPreferences GetSharedPreferences(string name, FileCreationMode mode)
        {
            // The mode is ignored and each call reads the file anew, unlike Android, which hands
            // out one cached instance per name.
            return new SharedPreferences(name);
        }

        public object GetSystemService(string name)
        {
            return name == ConnectivityService ? new ConnectivityManager() : null;
        }
    }

    public class Intent
    {
        public const string ActionView = "android.intent.action.VIEW";
        public const string ActionDial = "android.intent.action.DIAL";

        internal readonly Type Component;

        public Intent(Context packageContext, Type type)
        {
            Component = type;
        }

        public Intent(string action, Android.Net.Uri uri)
        {
            Action = action;
            Data = uri;
        }

        public string Action { get; private set; }

        public Android.Net.Uri Data { get; private set; }
    }

    public enum FileCreationMode
    {
        Private = 0
    }

    public interface ISharedPreferences
    {
        string GetString(string key, string defValue);
        int GetInt(string key, int defValue);
        ISharedPreferencesEditor Edit();
    }

    public interface ISharedPreferencesEditor
    {
        ISharedPreferencesEditor PutString(string key, string value);
        ISharedPreferencesEditor PutInt(string key, int value);
        bool Commit();
    }

    class SharedPreferences : ISharedPreferences, ISharedPreferencesEditor
    {
        readonly string file;
        readonly XElement map;
        readonly XElement changes = new XElement("map");

        public SharedPreferences(string name)
        {
            var data = Environment.GetEnvironmentVariable("ANDROID_DATA")
                       ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "android-data");
            file = Path.Combine(data, "shared_prefs", name + ".xml");
            // The values are read once here, so this object's getters miss later commits, unlike
            // Android, where a commit shows in the preferences it was edited from.
            map = File.Exists(file) ? XElement.Load(file) : new XElement("map");
        }

        static XElement Entry(XElement entries, string key)
        {
            return entries.Elements().FirstOrDefault(e => (string)e.Attribute("name") == key);
        }

        public string GetString(string key, string defValue)
        {
            var entry = Entry(map, key);
            return entry == null ? defValue : entry.Value;
        }

        public int GetInt(string key, int defValue)
        {
            var entry = Entry(map, key);
            return entry == null ? defValue : (int)entry.Attribute("value");
        }

        public ISharedPreferencesEditor Edit()
        {
            return new SharedPreferences(Path.GetFileNameWithoutExtension(file));
        }

        public ISharedPreferencesEditor PutString(string key, string value)
        {
            changes.Add(new XElement("string", new XAttribute("name", key), value));
            return this;
        }

        public ISharedPreferencesEditor PutInt(string key, int value)
        {
            changes.Add(new XElement("int", new XAttribute("name", key), new XAttribute("value", value)));
            return this;
        }

        /// <summary>
        /// Writes the changes over what the file holds now.
        /// </summary>
        public bool Commit()
        {
            var saved = File.Exists(file) ? XElement.Load(file) : new XElement("map");
            foreach (var change in changes.Elements())
            {
                var old = Entry(saved, (string)change.Attribute("name"));
                if (old != null)
                    old.Remove();
                saved.Add(change);
            }
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            saved.Save(file);
            changes.RemoveAll();
            // Always true here, since a failed write throws, unlike Android, where Commit returns
            // false.
            return true;
        }
    }
}

namespace Android.Content.Res
{
    /// <summary>
    /// The app's Assets folder, beside its assembly.
    /// </summary>
    public class AssetManager
    {
        public Stream Open(string fileName)
        {
            return ActivityHost.OpenAsset(fileName);
        }
    }
}

namespace Android.Content.PM
{
    public enum ScreenOrientation
    {
        Portrait = 1
    }
}
