// Stand-in for Android.Views and Android.Widget: the views that the app's layouts hold, without
// drawing; a tap is PerformClick, run by ActivityHost like a touch from the screen.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Android.App;
using Android.Content;
using Java.Interop;

namespace Android.Views
{
    public class View
    {
        internal string onClick;

        public View(Context context)
        {
            Context = context;
        }

        public Context Context { get; private set; }

        public int Id { get; set; }

        public bool Enabled { get; set; } = true;

        /// <summary>
        /// The drawable id that SetBackgroundResource set, which the phone shows by name.
        /// </summary>
        public int BackgroundResource { get; private set; }

        public event EventHandler Click;

        public void SetBackgroundResource(int resid)
        {
            BackgroundResource = resid;
        }

        /// <summary>
        /// Calls the layout's android:onClick method, which must be an [Export] method of the
        /// activity taking the view, then the Click handlers.
        /// </summary>
        public virtual bool PerformClick()
        {
            ActivityHost.Run(() =>
            {
                if (onClick != null)
                {
                    var method = Context.GetType().GetMethod(onClick, new[] { typeof(View) });
                    if (method == null || !method.IsDefined(typeof(ExportAttribute)))
                        throw new InvalidOperationException("Could not find an [Export] method " + onClick + "(View) for android:onClick");
                    method.Invoke(Context, BindingFlags.DoNotWrapExceptions, null, new object[] { this }, null);
                }
                if (Click != null)
                    Click(this, EventArgs.Empty);
            });
            // This stub always returns true, even when neither an android:onClick method nor a
            // Click handler ran. Android's PerformClick returns false when no click listener was
            // called.
            return true;
        }

        public View FindViewById(int id)
        {
            return Find(id);
        }

        public T FindViewById<T>(int id) where T : View
        {
            return (T)Find(id);
        }

        internal virtual View Find(int id)
        {
            return Id == id ? this : null;
        }
    }

    public class ViewGroup : View
    {
        readonly List<View> children = new List<View>();

        public ViewGroup(Context context) : base(context) { }

        public IReadOnlyList<View> Children { get { return children; } }

        public void AddView(View child)
        {
            children.Add(child);
        }

        internal override View Find(int id)
        {
            return base.Find(id) ?? children.Select(child => child.Find(id)).FirstOrDefault(found => found != null);
        }
    }
}

namespace Android.Widget
{
    using Android.Views;

    public class TextView : View
    {
        public TextView(Context context) : base(context) { }

        public string Text { get; set; } = "";
    }

    public class EditText : TextView
    {
        public EditText(Context context) : base(context) { }
    }

    public class Button : TextView
    {
        public Button(Context context) : base(context) { }
    }

    public class CheckBox : Button
    {
        public CheckBox(Context context) : base(context) { }

        public bool Checked { get; set; }

        public override bool PerformClick()
        {
            Checked = !Checked;
            return base.PerformClick();
        }
    }

    public class ImageView : View
    {
        public ImageView(Context context) : base(context) { }
    }

    public class LinearLayout : ViewGroup
    {
        public LinearLayout(Context context) : base(context) { }
    }

    public interface IListAdapter
    {
        int Count { get; }
        View GetView(int position, View convertView, ViewGroup parent);
    }

    public class ListView : ViewGroup
    {
        internal Action<View, int> itemClick;

        public ListView(Context context) : base(context) { }

        public IListAdapter Adapter { get; set; }

        public bool PerformItemClick(View view, int position, long id)
        {
            ActivityHost.Run(() => itemClick(view, position));
            // This stub always returns true. Android's PerformItemClick returns false when no
            // item-click listener is set.
            return true;
        }
    }

    /// <summary>
    /// Shows each object's text in the given text view of a row built from the given layout.
    /// </summary>
    public class ArrayAdapter<T> : IListAdapter
    {
        readonly Context context;
        readonly int resource;
        readonly int textViewResourceId;
        readonly IList<T> objects;

        public ArrayAdapter(Context context, int resource, int textViewResourceId, T[] objects)
            : this(context, resource, textViewResourceId, (IList<T>)objects) { }

        public ArrayAdapter(Context context, int resource, int textViewResourceId, IList<T> objects)
        {
            this.context = context;
            this.resource = resource;
            this.textViewResourceId = textViewResourceId;
            this.objects = objects;
        }

        public int Count { get { return objects.Count; } }

        public virtual View GetView(int position, View convertView, ViewGroup parent)
        {
            var view = convertView ?? ActivityHost.Inflate(context, resource);
            view.FindViewById<TextView>(textViewResourceId).Text = objects[position].ToString();
            return view;
        }
    }

    public enum ToastLength
    {
        Short,
        Long
    }

    /// <summary>
    /// A toast is printed when shown.
    /// </summary>
    public class Toast
    {
        readonly string text;

        Toast(string text)
        {
            this.text = text;
        }

        public static Toast MakeText(Context context, int resId, ToastLength duration)
        {
            // This stub ignores the duration. Android uses it to choose how long the toast stays
            // on screen.
            return new Toast(context.GetString(resId));
        }

        public void Show()
        {
            Console.WriteLine("toast: " + text);
        }
    }
}
