/*
 * Shows the name and phone of the restaurant stored in the app's shared preferences, or, when no
 * store id is stored, a page whose tap opens the stores screen and closes this one. OnCreate only
 * records the page view, while OnResume rebuilds the content each time the screen comes back.
 * Navigation goes through MainActivity's static screen table, so the main screen must have been
 * created first.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Widget;

using BeldeLia;

namespace com.ralvatro.garsatec
{
    /// <summary>
    /// Shows the restaurant chosen on the stores screen, or a page that leads there.
    /// </summary>
    [Activity(Label = "My Roadhouse", ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
    public class MyRoadhouseActivity : Activity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            MainActivity.tracker.TrackPageView("my roadhouse", "/myRoadhouseView");
        }

        /// <summary>
        /// Reads the stored restaurant on each resume, so one chosen meanwhile shows on return.
        /// </summary>
        protected override void OnResume()
        {
            base.OnResume();

            ISharedPreferences store = this.GetSharedPreferences("GarsaTecPreferences", FileCreationMode.Private);

            // "false" is the default for a missing key, so a stored id of "false" also counts as
            // no choice.
            if (store.GetString("storeId", "false") == "false")
            {
                SetContentView(Resource.Layout.my_roadhouse_not_selected);

                LinearLayout selectRoadhouse = FindViewById<LinearLayout>(Resource.Id.linearLayoutSelectRoadhouse);
                selectRoadhouse.Click += delegate
                {
                    MainActivity.NavigateToActivity("stores");
                    // Closing this page means going back from the stores screen lands on the main
                    // screen, not here.
                    Finish();
                };
            }
            else
            {
                SetContentView(Resource.Layout.my_roadhouse);

                // A missing name or phone shows as empty text.
                FindViewById<TextView>(Resource.Id.textDisplayName).Text = store.GetString("storeName", "");
                FindViewById<TextView>(Resource.Id.textPhone).Text = store.GetString("storePhone", "");
            }
        }
    }
}
