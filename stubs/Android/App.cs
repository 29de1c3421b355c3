// Stand-in for Android.App: activities with Android's lifecycle callbacks, run by ActivityHost, and
// their dialogs, which stay on the activity until dismissed.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using Android.Widget;

namespace Android.App
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ActivityAttribute : Attribute
    {
        public string Label { get; set; }
        public ScreenOrientation ScreenOrientation { get; set; }
    }

    public class Activity : Context
    {
        internal readonly List<Dialog> dialogs = new List<Dialog>();
        readonly Dictionary<int, Dialog> managedDialogs = new Dictionary<int, Dialog>();

        /// <summary>
        /// The views that SetContentView set, which the phone shows.
        /// </summary>
        public View ContentView { get; private set; }

        protected internal virtual void OnCreate(Bundle savedInstanceState) { }
        protected internal virtual void OnStart() { }
        protected internal virtual void OnResume() { }
        protected internal virtual void OnPause() { }
        protected internal virtual void OnStop() { }

        protected internal virtual Dialog OnCreateDialog(int id)
        {
            return null;
        }

        public void SetContentView(int layoutResID)
        {
            ContentView = ActivityHost.Inflate(this, layoutResID);
        }

        public void SetContentView(View view)
        {
            ContentView = view;
        }

        public T FindViewById<T>(int id) where T : View
        {
            return ContentView == null ? null : ContentView.FindViewById<T>(id);
        }

        public void Finish()
        {
            ActivityHost.Post(() => ActivityHost.Remove(this));
        }

        /// <summary>
        /// Creates the dialog of that id through OnCreateDialog the first time, then shows it again.
        /// </summary>
        public void ShowDialog(int id)
        {
            Dialog dialog;
            if (!managedDialogs.TryGetValue(id, out dialog))
                managedDialogs[id] = dialog = OnCreateDialog(id);
            dialog.Show();
        }
    }

    /// <summary>
    /// An activity showing a list, which it makes its content unless given another.
    /// </summary>
    public class ListActivity : Activity
    {
        ListView list;

        public ListView ListView
        {
            get
            {
                if (list == null)
                {
                    list = new ListView(this);
                    list.itemClick = (view, position) => OnListItemClick(list, view, position, position);
                    SetContentView(list);
                }
                return list;
            }
        }

        public IListAdapter ListAdapter
        {
            get { return ListView.Adapter; }
            set { ListView.Adapter = value; }
        }

        protected virtual void OnListItemClick(ListView l, View v, int position, long id) { }
    }

    public class Dialog : IDisposable
    {
        readonly Activity owner;

        public Dialog(Context context)
        {
            owner = (Activity)context;
        }

        public Context Context { get { return owner; } }

        public string Title { get; private set; }

        public void SetTitle(string title)
        {
            Title = title;
        }

        public void Show()
        {
            if (!owner.dialogs.Contains(this))
                owner.dialogs.Add(this);
        }

        public void Dismiss()
        {
            owner.dialogs.Remove(this);
        }

        /// <summary>
        /// Releases the managed peer only: the dialog stays on screen, as on Android.
        /// </summary>
        public void Dispose() { }
    }

    public class AlertDialog : Dialog
    {
        readonly Button[] buttons = new Button[2];

        protected AlertDialog(Context context) : base(context) { }

        public string Message { get; private set; }

        public IEnumerable<Button> Buttons { get { return buttons.Where(button => button != null); } }

        public void SetMessage(string message)
        {
            Message = message;
        }

        /// <summary>
        /// Sets the positive button; tapping it calls the handler with the dialog, then dismisses it.
        /// </summary>
        public void SetButton(string text, EventHandler handler)
        {
            buttons[0] = NewButton(text, handler);
        }

        /// <summary>
        /// Sets the negative button.
        /// </summary>
        public void SetButton2(string text, EventHandler handler)
        {
            buttons[1] = NewButton(text, handler);
        }

        Button NewButton(string text, EventHandler handler)
        {
            var button = new Button(Context) { Text = text };
            button.Click += (sender, args) =>
            {
                if (handler != null)
                    handler(this, args);
                Dismiss();
            };
            return button;
        }

        public class Builder
        {
            readonly Context context;

            public Builder(Context context)
            {
                this.context = context;
            }

            public AlertDialog Create()
            {
                return new AlertDialog(context);
            }
        }
    }

    /// <summary>
    /// A date picker: its title shows the date; Set hands it to the callback.
    /// </summary>
    public class DatePickerDialog : AlertDialog
    {
        DateTime date;

        public DatePickerDialog(Context context, EventHandler<DateSetEventArgs> callBack, int year, int monthOfYear, int dayOfMonth)
            : base(context)
        {
            UpdateDate(year, monthOfYear, dayOfMonth);
            SetButton("Set", (sender, args) => callBack(this, new DateSetEventArgs(date)));
            SetButton2("Cancel", null);
        }

        /// <summary>
        /// monthOfYear counts from 0, as on Android.
        /// </summary>
        public void UpdateDate(int year, int monthOfYear, int dayOfMonth)
        {
            date = new DateTime(year, monthOfYear + 1, dayOfMonth);
            SetTitle(date.ToString("yyyy/MM/dd"));
        }

        public class DateSetEventArgs : EventArgs
        {
            public DateSetEventArgs(DateTime date)
            {
                Date = date;
            }

            public DateTime Date { get; private set; }
        }
    }
}
