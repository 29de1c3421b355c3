// Stand-in for the host side of Android (the system that runs an app's activities): one task's
// activity stack with Android's lifecycle, its main thread, the app's manifest and its resources beside its
// assembly.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Xml.Linq;
using Android.Content;
using Android.Views;
using Android.Widget;

namespace Android.App
{
    public static class ActivityHost
    {
        internal static readonly XNamespace android = "http://schemas.android.com/apk/res/android";

        static readonly List<Activity> stack = new List<Activity>();
        static readonly Queue<Action> pending = new Queue<Action>();
        static readonly MainThread mainThread = new MainThread();
        static int depth;
        static Assembly app;
        static XElement manifest;

        public static IReadOnlyList<Activity> Stack { get { return stack; } }

        public static Activity Top { get { return stack.LastOrDefault(); } }

        /// <summary>
        /// The top activity's open dialog, the last one shown.
        /// </summary>
        public static Dialog OpenDialog { get { return Top == null ? null : Top.dialogs.LastOrDefault(); } }

        internal static string Folder { get { return Path.GetDirectoryName(app.Location); } }

        /// <summary>
        /// Starts the activity that the app's AndroidManifest.xml names as MAIN/LAUNCHER.
        /// </summary>
        public static Activity StartLauncher(Assembly appAssembly)
        {
            app = appAssembly;
            manifest = XElement.Load(Path.Combine(Folder, "AndroidManifest.xml"));
            var launcher = manifest.Descendants("activity").First(activity =>
                activity.Descendants("category").Any(category => (string)category.Attribute(android + "name") == "android.intent.category.LAUNCHER"));
            return Start((string)launcher.Attribute(android + "name"));
        }

        /// <summary>
        /// Starts an activity of the app by its full or short class name, as am start does.
        /// </summary>
        public static Activity Start(string className)
        {
            var type = app.GetTypes().FirstOrDefault(t => typeof(Activity).IsAssignableFrom(t) && (t.FullName == className || t.Name == className));
            if (type == null)
                throw new ArgumentException("no activity " + className);
            Run(() => Launch(type));
            return Top;
        }

        /// <summary>
        /// Back: cancels the open dialog, else finishes the top activity.
        /// </summary>
        public static void Back()
        {
            Run(() =>
            {
                if (OpenDialog != null)
                    OpenDialog.Dismiss();
                else if (Top != null)
                    Top.Finish();
            });
        }

        /// <summary>
        /// The activity's label: its Activity attribute's, else the manifest's.
        /// </summary>
        public static string Label(Activity activity)
        {
            var attribute = activity.GetType().GetCustomAttribute<ActivityAttribute>();
            if (attribute != null && attribute.Label != null)
                return attribute.Label;
            var entry = manifest.Descendants("activity").FirstOrDefault(a => (string)a.Attribute(android + "name") == activity.GetType().FullName);
            var label = (string)entry?.Attribute(android + "label") ?? (string)manifest.Element("application").Attribute(android + "label");
            return Text(label);
        }

        /// <summary>
        /// A text of the manifest or a layout: as written, or a string resource "@string/NAME".
        /// </summary>
        static string Text(string value)
        {
            return value.StartsWith("@string/") ? GetString(ResourceId("String", value.Substring(8))) : value;
        }

        /// <summary>
        /// The name of a resource id of the given kind (Id, Layout, String, Drawable), or null.
        /// </summary>
        public static string ResourceName(string kind, int id)
        {
            var field = Resources(kind).FirstOrDefault(f => (int)f.GetRawConstantValue() == id);
            return field == null ? null : field.Name;
        }

        public static int ResourceId(string kind, string name)
        {
            return (int)Resources(kind).Single(f => f.Name == name).GetRawConstantValue();
        }

        static IEnumerable<FieldInfo> Resources(string kind)
        {
            var resource = app.GetTypes().Single(t => t.Name == "Resource" && t.DeclaringType == null);
            return resource.GetNestedType(kind).GetFields().Where(f => f.IsLiteral);
        }

        /// <summary>
        /// Builds a layout from Resources/layout/NAME.axml: each element becomes the view class of its
        /// name, with its android:id, text, background and onClick.
        /// </summary>
        internal static View Inflate(Context context, int layoutId)
        {
            var file = Path.Combine(Folder, "Resources", "layout", ResourceName("Layout", layoutId) + ".axml");
            return Build(context, XElement.Load(file));
        }

        static View Build(Context context, XElement element)
        {
            var views = typeof(View).Assembly;
            var type = views.GetType("Android.Widget." + element.Name.LocalName) ?? views.GetType("Android.Views." + element.Name.LocalName)
                       ?? (element.HasElements ? typeof(ViewGroup) : typeof(View));
            var view = (View)Activator.CreateInstance(type, context);
            var id = (string)element.Attribute(android + "id");
            if (id != null)
                view.Id = ResourceId("Id", id.Substring(id.IndexOf('/') + 1));
            var text = (string)element.Attribute(android + "text");
            if (text != null)
                ((TextView)view).Text = Text(text);
            var background = (string)element.Attribute(android + "background");
            if (background != null)
                view.SetBackgroundResource(ResourceId("Drawable", background.Substring(background.IndexOf('/') + 1)));
            view.onClick = (string)element.Attribute(android + "onClick");
            foreach (var child in element.Elements())
                ((ViewGroup)view).AddView(Build(context, child));
            return view;
        }

        /// <summary>
        /// A string of Resources/values/Strings.xml.
        /// </summary>
        internal static string GetString(int id)
        {
            var strings = XElement.Load(Path.Combine(Folder, "Resources", "values", "Strings.xml"));
            return strings.Elements("string").Single(s => (string)s.Attribute("name") == ResourceName("String", id)).Value;
        }

        internal static Stream OpenAsset(string fileName)
        {
            return File.OpenRead(Path.Combine(Folder, "Assets", fileName));
        }

        /// <summary>
        /// Runs a call from outside the app; the starts and finishes that the app asks for meanwhile
        /// take effect after it returns, in order.
        /// </summary>
        internal static void Run(Action action)
        {
            var caller = SynchronizationContext.Current;
            SynchronizationContext.SetSynchronizationContext(mainThread);
            depth++;
            try
            {
                action();
            }
            finally
            {
                depth--;
                SynchronizationContext.SetSynchronizationContext(caller);
            }
            while (depth == 0 && pending.Count > 0)
                Run(pending.Dequeue());
        }

        internal static void Post(Action action)
        {
            pending.Enqueue(action);
            Run(() => { });
        }

        /// <summary>
        /// Waits until the app's async calls have ended, running here, as on the app's main thread,
        /// what they hand back to it meanwhile (an await's continuation).
        /// </summary>
        public static void Idle()
        {
            while (Volatile.Read(ref mainThread.running) > 0 || mainThread.posted.Count > 0)
                Run(mainThread.posted.Take());
        }

        /// <summary>
        /// The app's main thread as seen from its code: what is posted to it waits for Idle, and the
        /// async void calls started on it are counted until they end.
        /// </summary>
        sealed class MainThread : SynchronizationContext
        {
            internal readonly BlockingCollection<Action> posted = new BlockingCollection<Action>();
            internal int running;

            public override void Post(SendOrPostCallback callback, object state)
            {
                posted.Add(() => callback(state));
            }

            public override void OperationStarted()
            {
                Interlocked.Increment(ref running);
            }

            public override void OperationCompleted()
            {
                Interlocked.Decrement(ref running);
            }
        }

        internal static void Launch(Type type)
        {
            var covered = Top;
            if (covered != null)
                covered.OnPause();
            var activity = (Activity)Activator.CreateInstance(type);
            stack.Add(activity);
            activity.OnCreate(null);
            activity.OnStart();
            activity.OnResume();
            if (covered != null)
                covered.OnStop();
        }

        internal static void Remove(Activity activity)
        {
            if (!stack.Contains(activity))
                return;
            var wasTop = activity == Top;
            if (wasTop)
                activity.OnPause();
            stack.Remove(activity);
            if (wasTop && Top != null)
            {
                Top.OnStart();
                Top.OnResume();
            }
            if (wasTop)
                activity.OnStop();
        }

        /// <summary>
        /// An intent for another app is printed, not followed.
        /// </summary>
        internal static void Leave(Intent intent)
        {
            if (intent.Action == Intent.ActionView)
                Console.WriteLine("browser opens " + intent.Data);
            else if (intent.Action == Intent.ActionDial)
                Console.WriteLine("dialer shows " + intent.Data.SchemeSpecificPart);
            else
                throw new InvalidOperationException("No Activity found to handle " + intent.Action);
        }
    }
}
