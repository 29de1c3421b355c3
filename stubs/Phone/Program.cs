// Stand-in for the phone: it installs the app beside it, starts the launcher activity of its
// manifest, prints the screen, then takes typed commands (or piped ones) and prints the screen after each.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using Android.App;
using Android.Views;
using Android.Widget;

namespace Phone
{
    static class Program
    {
        const string Help = "commands: screen | tap ID | tap N (list row) | tap LABEL (dialog button) | type ID TEXT | date yyyy/MM/dd | back | start CLASS | quit";

        static void Main(string[] args)
        {
            var app = Assembly.LoadFrom(Path.Combine(AppContext.BaseDirectory, (args.Length > 0 ? args[0] : "BeldeLia") + ".dll"));
            Console.WriteLine(Help);
            Do(() => ActivityHost.StartLauncher(app));
            string line;
            while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
            {
                var words = line.Trim().Split(' ', 3);
                Do(() => Command(words[0], words.Length > 1 ? words[1] : "", words.Length > 2 ? words[2] : ""));
            }
        }

        static void Do(Action action)
        {
            try
            {
                action();
                ActivityHost.Idle();
            }
            catch (Exception e)
            {
                Console.WriteLine("the app stopped: " + e.GetType().Name + ": " + e.Message);
            }
            Show();
        }

        static void Command(string command, string target, string text)
        {
            var dialog = ActivityHost.OpenDialog;
            switch (command)
            {
                case "screen":
                    break;
                case "tap":
                    if (dialog != null)
                    {
                        var label = (target + " " + text).Trim();
                        var button = ((AlertDialog)dialog).Buttons.FirstOrDefault(b => string.Equals(b.Text, label, StringComparison.OrdinalIgnoreCase));
                        if (button == null)
                            Console.WriteLine("the dialog has no button " + label);
                        else
                            button.PerformClick();
                    }
                    else if (int.TryParse(target, out var row))
                    {
                        var list = Find<ListView>(ActivityHost.Top.ContentView, l => row < l.Adapter.Count);
                        if (list == null)
                            Console.WriteLine("no list row " + row + " on this screen");
                        else
                            list.PerformItemClick(list.Adapter.GetView(row, null, list), row, row);
                    }
                    else if (Lookup<View>(target) is View view)
                    {
                        if (view.Enabled)
                            view.PerformClick();
                        else
                            Console.WriteLine(target + " is disabled");
                    }
                    break;
                case "type":
                    if (Lookup<TextView>(target) is TextView field)
                        field.Text = text;
                    break;
                case "date":
                    if (!(dialog is DatePickerDialog picker) || !DateTime.TryParseExact(target, "yyyy/MM/dd", null, 0, out var date))
                        Console.WriteLine("date takes yyyy/MM/dd while the date picker is open");
                    else
                    {
                        picker.UpdateDate(date.Year, date.Month - 1, date.Day);
                        picker.Buttons.First().PerformClick();
                    }
                    break;
                case "back":
                    ActivityHost.Back();
                    break;
                case "start":
                    ActivityHost.Start(target);
                    break;
                default:
                    Console.WriteLine(Help);
                    break;
            }
        }

        /// <summary>
        /// The view of the top activity with that id name; when there is none, the console says so.
        /// </summary>
        static T Lookup<T>(string id) where T : View
        {
            var view = Find<T>(ActivityHost.Top.ContentView, v => ActivityHost.ResourceName("Id", v.Id) == id);
            if (view == null)
                Console.WriteLine("no " + typeof(T).Name + " " + id + " on this screen");
            return view;
        }

        static T Find<T>(View view, Func<T, bool> match) where T : View
        {
            if (view is T found && match(found))
                return found;
            return view is ViewGroup group ? group.Children.Select(child => Find(child, match)).FirstOrDefault(f => f != null) : null;
        }

        static void Show()
        {
            var top = ActivityHost.Top;
            if (top == null)
            {
                Console.WriteLine("== home screen: the app is closed ==");
                return;
            }
            Console.WriteLine("== " + ActivityHost.Label(top) + " (" + top.GetType().Name + ") ==");
            if (top.ContentView != null)
                Show(top.ContentView, "  ");
            if (ActivityHost.OpenDialog is AlertDialog dialog)
            {
                Console.WriteLine("  [dialog] " + dialog.Title);
                if (dialog.Message != null)
                    Console.WriteLine("    " + dialog.Message);
                Console.WriteLine("    buttons: " + string.Join(" | ", dialog.Buttons.Select(b => b.Text)));
            }
        }

        static void Show(View view, string indent)
        {
            var line = indent + (ActivityHost.ResourceName("Id", view.Id) ?? "-") + " " + view.GetType().Name;
            if (view is TextView text)
                line += " \"" + text.Text + "\"";
            if (view is CheckBox box)
                line += box.Checked ? " [x]" : " [ ]";
            if (!view.Enabled)
                line += " disabled";
            if (view.BackgroundResource != 0)
                line += " background=" + ActivityHost.ResourceName("Drawable", view.BackgroundResource);
            Console.WriteLine(line);
            if (view is ViewGroup group)
                foreach (var child in group.Children)
                    Show(child, indent + "  ");
            if (view is ListView list && list.Adapter != null)
                for (var row = 0; row < list.Adapter.Count; row++)
                {
                    Console.WriteLine(indent + "  row " + row + ":");
                    Show(list.Adapter.GetView(row, null, list), indent + "    ");
                }
        }
    }
}
