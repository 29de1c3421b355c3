/*
 * Wraps one run of the app for a test. The constructor points ANDROID_DATA at a new temporary
 * folder and swaps the console's output and error for Out and Log; only then does it start the
 * launcher of the app's assembly, so even the app's first output is captured. View lookups turn an
 * id name into a number with ActivityHost.ResourceId and search only the top activity. Tests must
 * therefore act on whatever screen is on top. Dispose finishes the activities, restores the
 * console and deletes the folder.
 */
using System;
using System.IO;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Views;
using Android.Widget;
using com.ralvatro.garsatec;

namespace Tests.App
{
    /// <summary>
    /// The app started from its launcher on the Android stand-in, with a data folder of its own;
    /// what it prints (intents leaving the app, toasts) and logs is kept.
    /// </summary>
    sealed class Device : IDisposable
    {
        readonly string data = Directory.CreateTempSubdirectory().FullName;
        readonly TextWriter stdout = Console.Out;
        readonly TextWriter stderr = Console.Error;

        public readonly StringWriter Out = new StringWriter();
        public readonly StringWriter Log = new StringWriter();

        public Device()
        {
            Environment.SetEnvironmentVariable("ANDROID_DATA", data);
            Console.SetOut(Out);
            Console.SetError(Log);
            ActivityHost.StartLauncher(typeof(MainActivity).Assembly);
        }

        public Activity Top { get { return ActivityHost.Top; } }

        public AlertDialog Dialog { get { return (AlertDialog)ActivityHost.OpenDialog; } }

        public ISharedPreferences Preferences
        {
            get { return Top.GetSharedPreferences("GarsaTecPreferences", FileCreationMode.Private); }
        }

        public T View<T>(string id) where T : View
        {
            // Gives null when the top screen has no view with that id, so Tap or Type then throw
            // NullReferenceException. A view of another type makes the cast throw instead.
            return Top.FindViewById<T>(ActivityHost.ResourceId("Id", id));
        }

        public void Tap(string id)
        {
            View<View>(id).PerformClick();
        }

        public void Type(string id, string text)
        {
            View<TextView>(id).Text = text;
        }

        public void Press(string button)
        {
            // Single throws unless exactly one button has exactly this text, with case taken into
            // account.
            Dialog.Buttons.Single(b => b.Text == button).PerformClick();
        }

        public void TapRow(int row)
        {
            // Works only when the top activity is a ListActivity. The row view is built fresh from
            // the adapter, and the row number is also passed as its id.
            var list = ((ListActivity)Top).ListView;
            list.PerformItemClick(list.Adapter.GetView(row, null, list), row, row);
        }

        /// <summary>
        /// Chooses a restaurant on the stores screen, then goes back to the main screen.
        /// </summary>
        public void ChooseStore(int row)
        {
            Tap("btn_stores");
            TapRow(row);
            ActivityHost.Back();
        }

        public bool Shows<T>() where T : Activity
        {
            return Top is T;
        }

        public bool Holds<T>() where T : Activity
        {
            return ActivityHost.Stack.Any(activity => activity is T);
        }

        public void Dispose()
        {
            // Walks a copy of the stack, so the loop does not depend on whether Finish changes
            // ActivityHost.Stack.
            foreach (var activity in ActivityHost.Stack.ToList())
                activity.Finish();
            Console.SetOut(stdout);
            Console.SetError(stderr);
            Directory.Delete(data, true);
        }
    }
}
